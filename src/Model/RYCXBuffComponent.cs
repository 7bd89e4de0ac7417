/*
 * Keeps a BuffEntity reference plus two long fields, addwx and addgg.
 */
namespace ET
{
	public class RYCXBuffComponent : Entity
	{
		public BuffEntity buff;
		public long addwx;
		public long addgg;
	}
}

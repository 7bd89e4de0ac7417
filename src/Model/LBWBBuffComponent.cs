/*
 * Keeps a BuffEntity reference plus two int fields, AddWX and AddCount.
 */
namespace ET
{
	public class LBWBBuffComponent : Entity
	{
		public BuffEntity buff;
		public int AddWX;
		public int AddCount;
	}
}

/*
 * Keeps a BuffEntity reference in buff and nothing more.
 */
namespace ET
{
	public class HGDFBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

/*
 * Pairs a BuffEntity reference with an int counter, AddCount.
 */
namespace ET
{
	public class DGJJBuffComponent : Entity
	{
		public BuffEntity buff;
		public int AddCount;
	}
}

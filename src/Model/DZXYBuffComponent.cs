/*
 * Holds a BuffEntity plus three int counters: DamageCount, DamageMerge and CastCount.
 */
namespace ET
{
	public class DZXYBuffComponent : Entity
	{
		public BuffEntity buff;
		public int DamageCount;
		public int DamageMerge;
		public int CastCount;
	}
}

/*
 * An entity component whose only field references a BuffEntity.
 */
namespace ET
{
	public class KHBDBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

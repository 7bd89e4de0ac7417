/*
 * An entity component whose only field references a BuffEntity.
 */
namespace ET
{
	public class SSFBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

/*
 * An entity component whose only field references a BuffEntity.
 */
namespace ET
{
	public class LYZBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

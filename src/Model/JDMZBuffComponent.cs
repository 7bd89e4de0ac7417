/*
 * An entity component whose only field references a BuffEntity.
 */
namespace ET
{
	public class JDMZBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

/*
 * An entity component whose only field references a BuffEntity.
 */
namespace ET
{
	public class JYBGZBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

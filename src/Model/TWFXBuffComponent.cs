/*
 * An entity component whose only field references a BuffEntity.
 */
namespace ET
{
	public class TWFXBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

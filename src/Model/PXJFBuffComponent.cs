/*
 * An entity component whose only field references a BuffEntity.
 */
namespace ET
{
	public class PXJFBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

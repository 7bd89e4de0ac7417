/*
 * An entity component whose only field references a BuffEntity.
 */
namespace ET
{
	public class TJJBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

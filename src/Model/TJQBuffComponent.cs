/*
 * An entity component whose only field references a BuffEntity.
 */
namespace ET
{
	public class TJQBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

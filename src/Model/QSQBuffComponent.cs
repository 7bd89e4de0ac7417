/*
 * An entity component whose only field references a BuffEntity.
 */
namespace ET
{
	public class QSQBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

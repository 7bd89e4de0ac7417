/*
 * Stores only a BuffEntity, in its buff field.
 */
namespace ET
{
	public class JDJSBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

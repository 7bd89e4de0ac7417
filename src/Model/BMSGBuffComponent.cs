/*
 * Binds a BuffEntity reference to an int counter, DamageLeft.
 */
namespace ET
{
	public class BMSGBuffComponent : Entity
	{
		public BuffEntity buff;
		public int DamageLeft;
	}
}

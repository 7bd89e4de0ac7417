/*
 * Holds only a reference to its BuffEntity, in buff.
 */
namespace ET
{
	public class DGBFBuffComponent : Entity
	{
		public BuffEntity buff;
	}
}

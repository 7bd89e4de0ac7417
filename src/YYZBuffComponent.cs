/*
 * Buff component keeping its BuffEntity until Dispose sets it to null.
 */
namespace ET
{
	public class YYZBuffComponent : Entity
	{
		public BuffEntity buff;
		public override void Dispose()
		{
			base.Dispose();
			buff = null;
		}
	}
}

/*
 * Links a buff component to its BuffEntity; the link is cleared on Dispose.
 */
namespace ET
{
	public class YHJMBuffComponent : Entity
	{
		public BuffEntity buff;
		public override void Dispose()
		{
			base.Dispose();
			buff = null;
		}
	}
}

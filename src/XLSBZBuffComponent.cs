/*
 * Buff state with an AddCount; Dispose resets it to 0 and clears the buff link.
 */
namespace ET
{
	public class XLSBZBuffComponent : Entity
	{
		public int AddCount = 0;
		public BuffEntity buff;
		public override void Dispose()
		{
			base.Dispose();
			AddCount = 0;
			buff = null;
		}
	}
}

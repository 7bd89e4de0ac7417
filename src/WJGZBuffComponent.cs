/*
 * Holds LastAddIndex, a layer starting at 0, and a buff link; Dispose clears only the buff link.
 */
namespace ET
{
	public class WJGZBuffComponent : Entity
	{
		public int LastAddIndex;
		public int layer = 0;
		public BuffEntity buff;
		public override void Dispose()
		{
			base.Dispose();
			buff = null;
		}
	}
}

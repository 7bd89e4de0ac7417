/*
 * Buff state with AddCount starting at 0; Dispose clears buff but leaves AddCount unchanged.
 */
namespace ET
{
	public class YXJFBuffComponent : Entity
	{
		public int AddCount = 0;
		public BuffEntity buff;
		public override void Dispose()
		{
			base.Dispose();
			buff = null;
		}
	}
}

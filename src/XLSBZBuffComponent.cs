namespace ET
{
	public class XLSBZBuffComponent : Entity
	{
		public int AddCount = 0;
		public BuffEntity buff;
		public override void Dispose()
		{
			base.Dispose();
			// AddCount goes back to 0 so a reused instance does not carry over the previous count.
			AddCount = 0;
			buff = null;
		}
	}
}

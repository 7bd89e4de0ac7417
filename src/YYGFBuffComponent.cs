/*
 * Buff component holding its BuffEntity, released after base Dispose.
 */
namespace ET
{
	public class YYGFBuffComponent : Entity

	{
		public BuffEntity buff;
		public override void Dispose()
		{
			base.Dispose();
			buff = null;
		}
	}
}

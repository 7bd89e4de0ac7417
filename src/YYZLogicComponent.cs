/*
 * Logic component referencing its skill entity; the reference is cleared in Dispose.
 */
namespace ET
{
	public class YYZLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
		public override void Dispose()
		{
			base.Dispose();
			skill = null;
		}
	}
}

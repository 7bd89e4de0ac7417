/*
 * Keeps the WJSSSkillEntity it acts for; Dispose releases that reference after base disposal.
 */
namespace ET
{
	public class WJGZLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
		public override void Dispose()
		{
			base.Dispose();
			skill = null;
		}
	}
}

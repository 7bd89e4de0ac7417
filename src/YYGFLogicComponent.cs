/*
 * Logic component bound to a skill; Dispose nulls the skill after base cleanup.
 */
namespace ET
{
	public class YYGFLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
		public override void Dispose()
		{
			base.Dispose();
			skill = null;
		}
	}
}

/*
 * Skill-bound logic component; disposing it drops its WJSSSkillEntity reference.
 */
namespace ET
{
	public class YXJFLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
		public override void Dispose()
		{
			base.Dispose();
			skill = null;
		}
	}
}

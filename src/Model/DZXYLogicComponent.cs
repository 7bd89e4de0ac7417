/*
 * Holds one WJSSSkillEntity reference in skill, with no other state.
 */
namespace ET
{
	public class DZXYLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

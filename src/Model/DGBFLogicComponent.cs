/*
 * Holds only a reference to a WJSSSkillEntity, in skill.
 */
namespace ET
{
	public class DGBFLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

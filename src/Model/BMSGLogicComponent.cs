/*
 * Holds a single reference to a WJSSSkillEntity, in skill.
 */
namespace ET
{
	public class BMSGLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

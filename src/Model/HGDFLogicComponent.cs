/*
 * Stores one reference, a WJSSSkillEntity, in skill.
 */
namespace ET
{
	public class HGDFLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

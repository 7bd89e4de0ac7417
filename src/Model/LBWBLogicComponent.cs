/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class LBWBLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

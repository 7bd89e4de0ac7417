/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class SSFLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

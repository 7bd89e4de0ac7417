/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class JDMZLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

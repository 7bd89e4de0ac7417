/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class JDJSLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

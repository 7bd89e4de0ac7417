/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class TJQLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

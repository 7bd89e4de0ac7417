/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class LYZLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

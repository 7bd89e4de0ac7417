/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class TJJLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

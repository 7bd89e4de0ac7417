/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class KHBDLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

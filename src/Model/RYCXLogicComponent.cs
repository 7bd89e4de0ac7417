/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class RYCXLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

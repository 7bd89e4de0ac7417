/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class TWFXLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

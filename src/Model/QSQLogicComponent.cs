/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class QSQLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

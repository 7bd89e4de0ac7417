/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class JYBGZLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

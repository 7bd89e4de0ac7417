/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class PXJFLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

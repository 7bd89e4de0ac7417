/*
 * Stores only a WJSSSkillEntity, in its skill field.
 */
namespace ET
{
	public class HMGLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

/*
 * Holds one WJSSSkillEntity reference, in skill, and nothing else.
 */
namespace ET
{
	public class DGJJLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

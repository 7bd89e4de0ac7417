/*
 * Keeps a WJSSSkillEntity reference in skill and nothing more.
 */
namespace ET
{
	public class HBZQLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

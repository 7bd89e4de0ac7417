/*
 * Holds a single WJSSSkillEntity reference in its skill field.
 */
namespace ET
{
	public class DLJGZLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

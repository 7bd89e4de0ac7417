/*
 * An entity component whose only field references a WJSSSkillEntity.
 */
namespace ET
{
	public class JWDFLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
	}
}

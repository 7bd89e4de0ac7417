/*
 * Logic component for one skill; Dispose clears the skill reference after base cleanup.
 */
namespace ET
{
	public class XLSBZLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
		public override void Dispose()
		{
			base.Dispose();
			skill = null;
		}
	}
}

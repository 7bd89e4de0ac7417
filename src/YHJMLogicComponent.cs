/*
 * Keeps the WJSSSkillEntity this logic serves; Dispose sets it to null.
 */
namespace ET
{
	public class YHJMLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
		public override void Dispose()
		{
			base.Dispose();
			skill = null;
		}
	}
}

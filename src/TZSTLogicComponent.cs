/*
 * Logic component holding its skill; Dispose drops that reference after base cleanup.
 */
namespace ET
{
	public class TZSTLogicComponent : Entity
	{
		public WJSSSkillEntity skill;
		public override void Dispose()
		{
			base.Dispose();
			skill = null;
		}
	}
}

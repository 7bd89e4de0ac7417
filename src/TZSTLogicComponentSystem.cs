/*
 * Running the parent skill makes a normal, non-critical hit from the hero card on the face card.
 * The damage is 30% of GenGu plus the battle's damage add, scaled by 100 plus its damage percent.
 * A tween delays the hit, and then TakeDamage applies it and a damage tip may be shown.
 */
using System.Linq;
using DG.Tweening;
namespace ET
{
 	public static class TZSTLogicComponentSystem
	{
		public static void Excute(this TZSTLogicComponent self)
		{
			AttackDataRequest request = new AttackDataRequest();
				request.from = WJSSHeroCardComponent.Instance.CardEntity;
				request.to = WJSSHeroCardComponent.Instance.faceCard;
				request.DamageType = DamageType.Normal;
				request.CanCritical = false;
				// Damage is fixed here at cast time, so stat changes during the delay do not alter
				// it.
				request.Damage = (int)WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGu] * 3 / 10;

				int damageAdd = WJSSBattleInfoComponentSystem.GetDamageAddNum(WJSSBattleInfoComponent.Instance);
				int damagePct = WJSSBattleInfoComponentSystem.GetDamagePctNum(WJSSBattleInfoComponent.Instance);
				// For example, GenGu 50 gives 15; an add of 5 and a percent of 20 then give 20 *
				// 120 / 100 = 24.
				request.Damage = (request.Damage + damageAdd) * (100 + damagePct) / 100;
				int start = 0;
			    int end = 1;
			    // The tween serves as a timer: three loops of 0.2 s run before OnComplete fires.
			    DOTween.To(() => start, x => start = x, end, 0.2f).SetLoops(3).OnComplete(() =>
			    {
					AttackDataResponse attackDataResponse = WJSSBattleDamageCalComponentSystem.TakeDamage(WJSSHeroCardComponent.Instance.faceCard.GetComponent<WJSSBattleDamageCalComponent>(), request);
					// No tip is shown when the response is invalid or the target died.
					if (!attackDataResponse.isValid || attackDataResponse.isDead)
					{
						return;
					}
					WJSSMainWaveCardLogicComponentSystem.ShowDamageTip(WJSSHeroCardComponent.Instance.faceCard.mainWaveLogic, attackDataResponse);
				});
		}
 		
		public class AwakeSystem : AwakeSystem<TZSTLogicComponent>
		{
			public override void Awake(TZSTLogicComponent self)
			{
				self.skill = self.GetParent<WJSSSkillEntity>();
				self.skill.ExcuteAction = self.Excute;
			}
		}

		public class DestroySystem : DestroyBeforeSystem<TZSTLogicComponent>
		{
			public override void Destroy(TZSTLogicComponent self)
			{
			}
		}
	}
}

/*
 * Makes a skill compare the HP percentages of the hero and the opposing face card when it runs. If
 * the opponent's percentage is higher, it deals 15 percent of the opponent's current HP as damage.
 * It then raises the hero's HPBase by that amount plus WuXing. Awake binds Excute to the parent
 * skill's ExcuteAction.
 */
namespace ET
{
    [FriendClass(typeof(HBZQLogicComponent))]
    public static class HBZQLogicComponentSystem
    {
        public static void Excute(this HBZQLogicComponent self)
        {
            long faceHp = WJSSHeroCardComponent.Instance.faceCard.numCom[NumericType.HP];
            long faceMaxHp = WJSSHeroCardComponent.Instance.faceCard.numCom[NumericType.MaxHP];
            // Integer percentage, so MaxHP must be non-zero: 45 of 60 HP gives 75.
            long facePct = faceHp * 100 / faceMaxHp;
            long myHp = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.HP];
            long myMaxHp=WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.MaxHP];
            long myWuXing = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXing];
            
            long myPct = myHp * 100 / myMaxHp;
            // Equal percentages do nothing. An opponent at 75 against a hero at 50 proceeds.
            if (facePct > myPct)
            {
                // Example: a faceHp of 200 gives recover = 200 * 15 / 100 = 30.
                int recover= (int) faceHp * 15 / 100;
                
                AttackDataRequest request=new AttackDataRequest();
                request.from=WJSSHeroCardComponent.Instance.CardEntity;
                request.to=WJSSHeroCardComponent.Instance.faceCard;
                request.DamageType=1;
                request.CanCritical=false;
                request.Damage=recover;
                // The hit goes through the target's own WJSSBattleDamageCalComponent, and the
                // returned response drives the damage tip on the target's card logic.
                AttackDataResponse res = WJSSBattleDamageCalComponentSystem.TakeDamage(request.to.GetComponent<WJSSBattleDamageCalComponent>(), request);
                request.to.mainWaveLogic.ShowDamageTip(res);
                
                long hp = WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.HP];
                // HPBase is set from the hero's current HP, read after the hit, plus recover and
                // WuXing. Example: HP 80, recover 30 and WuXing 12 give 122.
                WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.HPBase]=hp+recover+myWuXing;
            }
        }

        public class AwakeSystem : AwakeSystem<HBZQLogicComponent>
        {
            public override void Awake(HBZQLogicComponent self)
            {
                self.skill = self.GetParent<WJSSSkillEntity>();
                self.skill.ExcuteAction = self.Excute;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<HBZQLogicComponent>
        {
            public override void Destroy(HBZQLogicComponent self)
            {
                
            }
        }
    }
}

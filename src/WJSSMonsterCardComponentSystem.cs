/*
 * Drives a monster card on the main wave. Awake must run first: it caches the block card entity
 * and card logic and adds the damage component whose DeadAction points here. InitCard loads the
 * monster's config and numbers, applies the KB boost and fills the labels. It then binds Excute to
 * start a battle with the hero and Reset to clear the boost. AttackOnce sends one non-critical hit
 * to the hero. DeadAction awards kills, experience and KBZ, may drop a skill book, and handles the
 * BXS and KB states.
 */
using FairyGUI;

namespace ET
{
    [FriendClass(typeof(WJSSMonsterCardComponent))]
    public static class WJSSMonsterCardComponentSystem
    {
        public static void HeroExcute(this WJSSMonsterCardComponent self)
        {
            WJSSHeroCardComponentSystem.StartBattle(WJSSHeroCardComponent.Instance);
        }

        public static void ResetCard(this WJSSMonsterCardComponent self)
        {
            // Undoes the 50 percent MaxHP and damage boosts that InitCard gives KB cards.
            self.MainWaveLogic.CardEntity.numCom[NumericType.MaxHPPct] = 0L;
            self.MainWaveLogic.CardEntity.numCom[NumericType.DamagePct] = 0L;
        }
        public static void UpGrade(this WJSSMonsterCardComponent self)
        {
        }

        #region  特殊敌人

        public static void KuangBaoDead(this WJSSMonsterCardComponent self)
        {
            // Only a card in KB state moves the main wave into its KB prize state.
            if (self.cardData.KBState)
            {
                WJSSMainWaveComponentSystem.GetInKBPrizeState(WJSSMainWaveComponent.Instance);
            }
        }

        #endregion

        #region 战斗相关

        public static AttackDataResponse AttackOnce(this WJSSMonsterCardComponent self)//单次攻击
        {
            AttackDataRequest request=new AttackDataRequest();
            request.from=self.CardEntity;
            request.to=WJSSHeroCardComponent.Instance.CardEntity;
            request.DamageType=DamageType.Normal;
            request.CanCritical=false;
            // Damage is the monster's current Damage numeric cast to int. The hero's DamageCom
            // resolves the hit, and a hit sound plays before the response is returned.
            request.Damage=(int)self.CardEntity.numCom[NumericType.Damage];
            var rep = WJSSBattleDamageCalComponentSystem.TakeDamage(WJSSHeroCardComponent.Instance.DamageCom,request);
            
            GlobalMusicComponentSystem.PlayOneShot(GlobalMusicComponent.Instance, CommonValue.ShangClip);
            
            return rep;
        }
        
        public static void DeadAction(this WJSSMonsterCardComponent self, AttackDataResponse rep)//死亡行为
        {
            GameRecordComponent.Instance.GameRecord.KillCount++;
            // MiShi monsters give 4 experience and others give 2. Every kill adds 7 KBZ.
            WJSSHeroCardComponentSystem.AddExp(WJSSHeroCardComponent.Instance, self.cardData.IsMiShi ? 4 : 2);
            WJSSKuangBaoComponentSystem.AddKBZ(WJSSKuangBaoComponent.Instance, 7);
            self.card.m_CardTypeCtrl.selectedIndex = 3;
            
            //增加掉落
            int roll=RandomHelper.RandomNumber(0, 100);
            // Drop chance: a MiShi card adds 30 to SkillBookRate. Example: a rate of 10 on a MiShi
            // card drops on rolls below 40.
            int dropRate = self.config.SkillBookRate;
            if (self.cardData.IsMiShi)
            {
                dropRate += 30;
            }
            if (roll < dropRate)
            {
                int BookArrLength = WJSSMainWaveComponent.Instance.currentMap.SkillBooks.Length;
                // One entry of the current map's SkillBooks is picked at random, so that array
                // must be non-empty.
                int pickIndex = RandomHelper.RandomNumber(0, BookArrLength);
                var pickSkillId = WJSSMainWaveComponent.Instance.currentMap.SkillBooks[pickIndex];
                WJSSSkillConfig skillConfig=WJSSSkillConfigCategory.Instance.Get(pickSkillId);
                // A book with a NeedMat first spends one unit of that material. Without it, a
                // SkillType 1 book grants nothing, and any other type shows a red tip naming the
                // missing material.
                if (skillConfig.NeedMat > 0)
                {
                    if (WJSSBagComponentSystem.CheckAndCostMat(WJSSBagComponent.Instance,skillConfig.NeedMat,1))
                    {
                        if (skillConfig.SkillType == 1)
                        {
                            WJSSBagComponentSystem.AddZhaoShiMat(WJSSBagComponent.Instance,pickSkillId,1);
                            WJSSBagComponentSystem.ShowSkillTip(WJSSBagComponent.Instance,"获得秘笈:"+skillConfig.SkillName);
                        }
                        else
                        {
                            // AddNeiGong applies its own cap and duplicate checks here, after the
                            // material has already been spent.
                            WJSSBagComponentSystem.AddNeiGong(WJSSBagComponent.Instance,pickSkillId);
                        }
                    }
                    else
                    {
                        if (skillConfig.SkillType != 1)
                        {
                            WJSSMatConfig matConfig = WJSSMatConfigCategory.Instance.Get(skillConfig.NeedMat);
                            FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance,$"无法心得内功,缺少:{matConfig.MatName}");
                        }
                    }
                }
                else
                {
                    if (skillConfig.SkillType == 1)
                    {
                        WJSSBagComponentSystem.AddZhaoShiMat(WJSSBagComponent.Instance,pickSkillId,1);
                        WJSSBagComponentSystem.ShowSkillTip(WJSSBagComponent.Instance,"获得秘笈:"+skillConfig.SkillName);

                    }
                    else
                    {
                        WJSSBagComponentSystem.AddNeiGong(WJSSBagComponent.Instance,pickSkillId);
                    }
                }
                
                
            }

            // BXS cards add one BXS. The KB handling runs last.
            if (self.cardData.BXSState)
            {
                WJSSBXSComponentSystem.AddBXS(WJSSBXSComponent.Instance,1);
            }
            self.KuangBaoDead();
        }

        #endregion

        public class AwakeSystem : AwakeSystem<WJSSMonsterCardComponent>
        {
            public override void Awake(WJSSMonsterCardComponent self)
            {
                self.CardEntity = self.GetParent<WJSSBlockCardEntity>();
                self.MainWaveLogic = self.CardEntity.GetComponent<WJSSMainWaveCardLogicComponent>();
                // Each monster card gets its own damage calculator, with DeadAction as its death
                // callback.
                self.DamageCom = self.CardEntity.AddComponent<WJSSBattleDamageCalComponent>();
                self.DamageCom.DeadAction = self.DeadAction;
            }
        }

        public static void InitCard(WJSSMonsterCardComponent self)
        {
            // The block card's InitCard runs first, so config and numbers exist before the cache
            // reset and the KB boost.
            WJSSBlockCardEntitySystem.InitCard(self.CardEntity, self.cardData.ConfigId);
            self.config = self.CardEntity.config;
            self.DamageCom.ResetCache();
            if (self.cardData.KBState)
            {
                // KB cards get +50 in both percent numerics, and ResetCard sets them back to 0.
                self.CardEntity.numCom[NumericType.MaxHPPct] = 50L;
                self.CardEntity.numCom[NumericType.DamagePct] = 50L;
            }
            string[] names = WJSSMainWaveComponent.Instance.MonsterNameArr;
            // Names wrap by the ConfigId offset. Example: ConfigId 2007 with 5 names gives 6 % 5 =
            // 1, showing names[1].
            self.card.m_title.text = names[(self.cardData.ConfigId - 2001) % names.Length];
            self.card.m_MonsterDesc.text = "攻击 " + self.CardEntity.numCom[NumericType.Damage];
            self.card.m_BXSCtrl.selectedIndex = self.cardData.BXSState ? 1 : 0;
            self.card.m_KBCtrl.selectedIndex = self.cardData.KBState ? 1 : 0;
            // RefreshCard is redirected to the card logic and called once, so the card shows
            // current values before Excute and Reset are bound.
            self.CardEntity.RefreshCard = self.MainWaveLogic.RefreshCard;
            self.MainWaveLogic.RefreshCard();
            self.MainWaveLogic.Excute = self.HeroExcute;
            self.MainWaveLogic.Reset = self.ResetCard;
        }

        public class DestroySystem : DestroyBeforeSystem<WJSSMonsterCardComponent>
        {
            public override void Destroy(WJSSMonsterCardComponent self)
            {

            }
        }
    }
}

/*
 * Sets up a pooled card entity's numbers and forwards board actions to its wave-logic component.
 * Awake attaches the NumericComponent that the Init methods fill. InitCard scales the configured
 * damage and HP by the wave's monster rates and the game-degree rate, InitHeroNum copies the
 * config values unscaled, and InitHeroNumByRecord restores saved values. Excute, Reset, NextPos
 * and MovePct pass through to mainWaveLogic and do nothing when it is absent. The Set*Type methods
 * hand off to the matching type component's InitCard.
 */
namespace ET
{
    [FriendOf(typeof(WJSSMainWaveComponent))]
    [FriendOf(typeof(WJSSBlockCardEntity))]
    public static class WJSSBlockCardEntitySystem
    {
        public class AwakeSystem : AwakeSystem<WJSSBlockCardEntity>
        {
            public override void Awake(WJSSBlockCardEntity self)
            {
                // numCom exists only after Awake, so every Init method below needs the entity to
                // have been created through the entity system first.
                self.numCom = self.AddComponent<NumericComponent>();
            }
        }
        
        public class DestroySystem : DestroyBeforeSystem<WJSSBlockCardEntity>
        {
            public override void Destroy(WJSSBlockCardEntity self)
            {

            }
        }

        public static void InitCard(this WJSSBlockCardEntity self, int configId)
        {
            var hpRate = WJSSMainWaveComponentSystem.MonsterHPRate(WJSSMainWaveComponent.Instance);
            var damageRate = WJSSMainWaveComponentSystem.MonsterDamageRate(WJSSMainWaveComponent.Instance);
            // The degree rate is looked up by the saved GameDegree, so that degree must be a valid
            // index into GameDegreeRate.
            var degreeRate = GlobalGameComponent.Instance.commonConfig.GameDegreeRate[GameRecordComponent.Instance.GameRecord.GameDegree];
            self.config = UnitConfigCategory.Instance.Get(configId);
            
            // 生成卡牌基础数值
            self.numCom.Set(NumericType.DamageBase, self.config.Damage.NumRateHandle(damageRate).NumRateHandle(degreeRate));
            // MaxHPBase and HPBase get the same scaled value, so a freshly initialised monster
            // starts at full HP.
            self.numCom.Set(NumericType.MaxHPBase, self.config.HP.NumRateHandle(hpRate).NumRateHandle(degreeRate));
            // 为了妖塔需要这样 不然HP在100%~101%之间会结算错误
            self.numCom.Set(NumericType.HPBase, self.config.HP.NumRateHandle(hpRate).NumRateHandle(degreeRate));
        }

        // 初始化主角的数值
        public static void InitHeroNum(this WJSSBlockCardEntity self, int configId)
        {
            self.config = UnitConfigCategory.Instance.Get(configId);
            // 生成卡牌基础数值
            self.numCom.Set(NumericType.DamageBase, self.config.Damage);
            self.numCom.Set(NumericType.MaxHPBase, self.config.HP);
            // 为了妖塔需要这样 不然HP在100%~101%之间会结算错误
            self.numCom.Set(NumericType.HPBase, self.config.HP);
            // Unlike damage and HP, these two hero values do not come from the config and start at
            // zero.
            self.numCom.Set(NumericType.WuXingBase, 0);
            self.numCom.Set(NumericType.GenGuBase, 0);
        }
        
        // 初始化对局里主角的属性
        public static void InitHeroNumByRecord(this WJSSBlockCardEntity self, int configId, HeroData data)
        {
            self.config = UnitConfigCategory.Instance.Get(configId);
            // Each saved key is cast to NumericType and written as is. Values whose keys are not
            // in the dictionary keep whatever numCom already held.
            foreach (var kv in data.HeroBaseProDict)
            {
                NumericType key = (NumericType)kv.Key;
                self.numCom.Set(key, kv.Value);
            }
        }
        
        public static int NumRateHandle(this int self, int rate)
        {
            // rate is a percentage taken as a float, so 150 means ×1.5. For 7 with rate 150, 7 ×
            // 1.5 = 10.5, and the int cast truncates that to 10.
            return (int)(self * (rate / 100f));
        }
        
        public static bool IsDead(this WJSSBlockCardEntity self)
        {
            // Relies on the entity carrying a WJSSBattleDamageCalComponent.
            return self.GetComponent<WJSSBattleDamageCalComponent>().isDead;
        }

        public static CardData CardData(this WJSSBlockCardEntity self)
        {
            return self.mainWaveLogic.cardData;
        }

        public static void SetMonsterType(this WJSSBlockCardEntity self, CardData data)
        {
            // The monster component reads its setup from the shared logic component rather than
            // from the passed data.
            var com = self.GetComponent<WJSSMonsterCardComponent>();
            WJSSMonsterCardComponentSystem.InitCard(com);
        }
        
        public static void SetEquipType(this WJSSBlockCardEntity self, CardData data)
        {
            // Equipment and material cards reset the KB controller to its first page before their
            // type init. The monster path does not.
            self.mainWaveLogic.card.m_KBCtrl.selectedIndex = 0;
            var com = self.GetComponent<WJSSEquipCardComponent>();
            WJSSEquipCardComponentSystem.InitCard(com);
        }
        
        public static void SetMatType(this WJSSBlockCardEntity self, CardData data)
        {
            self.mainWaveLogic.card.m_KBCtrl.selectedIndex = 0;
            var com = self.GetComponent<WJSSMatCardComponent>();
            WJSSMatCardComponentSystem.InitCard(com);
        }

        public static void Excute(this WJSSBlockCardEntity self)
        {
            // Nothing happens when there is no logic component or no Excute handler installed, for
            // example after the card was recycled.
            self.mainWaveLogic?.Excute?.Invoke();
        }

        public static void Reset(this WJSSBlockCardEntity self)
        {
            self.mainWaveLogic?.Reset?.Invoke();
        }

        public static void NextPos(this WJSSBlockCardEntity self)
        {
            WJSSMainWaveCardLogicComponent com = self.mainWaveLogic;
            // A card without a logic component is simply not moved.
            if (com == null)
            {
                return;
            }
            com.NextPos();
        }
        
        public static void MovePct(this WJSSBlockCardEntity self, float pct)
        {
            WJSSMainWaveCardLogicComponent com = self.mainWaveLogic;
            if (com == null)
            {
                return;
            }
            com.MovePct(pct);
        }
    }
}

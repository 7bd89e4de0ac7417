/*
 * Numeric watchers that react when a card's final values change. The MaxHP and HP watchers keep
 * current HP consistent with the maximum by rewriting HPBase, then refresh the card view. The
 * GenGu, WuXing and Damage watchers write the new value into the hero card's texts through the
 * WJSSHeroCardComponent singleton.
 */
using FairyGUI;

namespace ET
{
    public class WJSSHPNumericWatcher
    {
        // NumericType.MaxHP
        [NumericWatcher(NumericType.MaxHP)]
        public class MaxHPWatch: INumericWatcher
        {
            public void Run(NumbericChange args)
            {
                WJSSBlockCardEntity entity = (WJSSBlockCardEntity) args.Unit;
                // Examples. MaxHP 100→150 with HP 80: lostHp is 20 and HPBase becomes 130. MaxHP
                // 100→60 with HP 80: HPBase becomes 60. MaxHP 100→60 with HP 50: HP is left
                // unchanged.
                long change = (args.New - args.Old);

                int curHp = entity.numCom.GetAsInt(NumericType.HP);
                if (change > 0)
                {
                    // 如果是实际红量提升 补到当前血量（通过基础血量补到目标血量）
                    long lostHp = args.Old - curHp;
                    // Damage already taken is carried over, so a higher maximum raises current HP
                    // by the same amount.
                    entity.numCom.Set(NumericType.HPBase, args.New - lostHp);
                }
                else if (change < 0)
                {
                    // A lower maximum only cuts current HP when HP would exceed it.
                    if (args.New < curHp)
                    {
                        entity.numCom.Set(NumericType.HPBase, args.New);
                    }
                }

                entity.RefreshCard?.Invoke();  
            }
        }
        
        // NumericType.HP 
        [NumericWatcher(NumericType.HP)]
        public class HPWatch: INumericWatcher
        {
            public void Run(NumbericChange args)
            {
                WJSSBlockCardEntity entity = (WJSSBlockCardEntity) args.Unit;

                // Negative HP is clamped to zero. Zero itself passes to the upper-bound check.
                if (args.New < 0)
                {
                    entity.numCom.Set(NumericType.HPBase, 0);
                }
                else
                {
                    // 设置上限
                    int maxValue = entity.numCom.GetAsInt(NumericType.MaxHP);
                    if (args.New > maxValue)
                    {
                        // HP above MaxHP is pulled back to MaxHP. The early return keeps the
                        // refresh from running twice.
                        entity.numCom.Set(NumericType.HPBase, maxValue);
                        entity.RefreshCard?.Invoke();
                        return;
                    }
                }
                
                entity.RefreshCard?.Invoke(); 
            }
        }
        
        // NumericType.GenGu
        [NumericWatcher(NumericType.GenGu)]
        public class GenGuWatch: INumericWatcher
        {
            public void Run(NumbericChange args)
            {
                // The text goes to the singleton hero card, whichever unit raised the change.
                WJSSHeroCardComponent.Instance.HeroCard.m_GenGuText.text = "根骨 " + args.New.ToString();
            }
        }
            
        // NumericType.WuXing 
        [NumericWatcher(NumericType.WuXing)]
        public class WuXingWatch: INumericWatcher
        {
            public void Run(NumbericChange args)
            {
                WJSSHeroCardComponent.Instance.HeroCard.m_WuXingText.text = "悟性 " + args.New.ToString();
            }
        }
        
        // NumericType.Damage 
        [NumericWatcher(NumericType.Damage)]
        public class DamageWatch: INumericWatcher
        {
            public void Run(NumbericChange args)
            {
                var entity = (WJSSBlockCardEntity) args.Unit;
                // Damage changes on cards without a hero component are ignored, since only the
                // hero card shows an attack text.
                if (entity.GetComponent<WJSSHeroCardComponent>() == null)
                {
                    return;
                }

                WJSSHeroCardComponent.Instance.HeroCard.m_DamageText.text = "攻击 " + args.New.ToString();
            }
        }
    }
}

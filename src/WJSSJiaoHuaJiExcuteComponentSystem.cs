/*
 * Makes a material card grant one unit of material 5001 and show the new count on the main panel.
 * It also raises the hero's HPBase and WuXingBase by amounts from matConfig.Data. Excute grants
 * the reward and then plays the main wave's move-down tween, while ResPrizeAction grants it
 * without the tween. Awake binds both on the card logic of the sibling WJSSMatCardComponent.
 */
namespace ET
{
    [FriendClass(typeof(WJSSJiaoHuaJiExcuteComponent))]
    public static class WJSSJiaoHuaJiExcuteComponentSystem
    {
        public static void Excute(this WJSSJiaoHuaJiExcuteComponent self)
        {
            self.AddPrizeDirectly();
            WJSSMainWaveComponentSystem.MoveDownTween(WJSSMainWaveComponent.Instance);
        }

        public static void AddPrizeDirectly(this WJSSJiaoHuaJiExcuteComponent self)
        {
            int leftCount = WJSSBagComponentSystem.AddMat(WJSSBagComponent.Instance, 5001,1);
            // The label uses the first MatNameArr entry and the count returned by AddMat.
            FUI_MainPanelComponent.Instance.mainPanel.m_Mat1Count.text =$"{WJSSMainWaveComponent.Instance.MatNameArr[0]} x {leftCount}";
            //increase
            int current=(int)WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.HPBase];
            // The HP gain is Data[0] percent of MonsterDamageRate. Example: a rate of 40 with
            // Data[0] of 50 adds 40 * 50 / 100 = 20.
            int needAdd = WJSSMainWaveComponentSystem.MonsterDamageRate(WJSSMainWaveComponent.Instance)
                          * self.matCom.matConfig.Data[0] / 100;
            WJSSHeroCardComponent.Instance.CardEntity.numCom.Set(NumericType.HPBase,current+needAdd);
            
            int curWuXing=(int)WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.WuXingBase];
            // WuXingBase rises by Data[1], unscaled.
            WJSSHeroCardComponent.Instance.CardEntity.numCom.Set(NumericType.WuXingBase,curWuXing+self.matCom.matConfig.Data[1]);
        }
        
        
        
        public class AwakeSystem : AwakeSystem<WJSSJiaoHuaJiExcuteComponent>
        {
            public override void Awake(WJSSJiaoHuaJiExcuteComponent self)
            {
                self.matCom = self.GetParent<WJSSBlockCardEntity>().GetComponent<WJSSMatCardComponent>();
                self.matCom.MainWaveLogic.Excute = self.Excute;
                self.matCom.MainWaveLogic.ResPrizeAction = self.AddPrizeDirectly;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<WJSSJiaoHuaJiExcuteComponent>
        {
            public override void Destroy(WJSSJiaoHuaJiExcuteComponent self)
            {

            }
        }
    }
}

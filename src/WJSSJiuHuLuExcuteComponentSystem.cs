/*
 * Makes a material card grant material 5002 and raise the hero's GenGuBase from its config. Excute
 * grants the reward and then plays the main wave's move-down tween. ResPrizeAction grants it
 * alone. Both are bound in Awake on the card logic of the sibling WJSSMatCardComponent.
 */
using fui_common;
using FairyGUI;

namespace ET
{
    [FriendClass(typeof(WJSSJiuHuLuExcuteComponent))]
    public static class WJSSJiuHuLuExcuteComponentSystem
    {
        public static void Excute(this WJSSJiuHuLuExcuteComponent self)
        {
            self.AddPrizeDirectly();
            WJSSMainWaveComponentSystem.MoveDownTween(WJSSMainWaveComponent.Instance);
        }
        
        public static void AddPrizeDirectly(this WJSSJiuHuLuExcuteComponent self)
        {
            //increase
            int bonusRate = self.matCom.matConfig.Data[1];
            // Data[1] is compared with the roll as a chance. With Data[1] of 25, rolls below 25
            // grant Data[2] units and the rest grant 1.
            int roll=RandomHelper.RandomNumber(0, 100);
            int leftCount;
            if (roll < bonusRate)
            {
                leftCount=WJSSBagComponentSystem.AddMat(WJSSBagComponent.Instance, 5002,self.matCom.matConfig.Data[2]);
                
            }
            else
            {
                leftCount=WJSSBagComponentSystem.AddMat(WJSSBagComponent.Instance, 5002,1);
            }
            // The label shows the second MatNameArr entry with the count returned by AddMat.
            FUI_MainPanelComponent.Instance.mainPanel.m_Mat2Count.text =$"{WJSSMainWaveComponent.Instance.MatNameArr[1]} x {leftCount}";
            int current=(int)WJSSHeroCardComponent.Instance.CardEntity.numCom[NumericType.GenGuBase];
            // GenGuBase rises by Data[0] on every grant, whether or not the bonus roll hit.
            WJSSHeroCardComponent.Instance.CardEntity.numCom.Set(NumericType.GenGuBase,current+self.matCom.matConfig.Data[0]);
        }
        
        
        public class AwakeSystem : AwakeSystem<WJSSJiuHuLuExcuteComponent>
        {
            public override void Awake(WJSSJiuHuLuExcuteComponent self)
            {
                self.matCom = self.GetParent<WJSSBlockCardEntity>().GetComponent<WJSSMatCardComponent>();
                self.matCom.MainWaveLogic.Excute = self.Excute;
                self.matCom.MainWaveLogic.ResPrizeAction = self.AddPrizeDirectly;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<WJSSJiuHuLuExcuteComponent>
        {
            public override void Destroy(WJSSJiuHuLuExcuteComponent self)
            {

            }
        }
    }
}

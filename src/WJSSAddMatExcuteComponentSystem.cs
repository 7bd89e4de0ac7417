/*
 * Makes a material card add its configured amount of its own material to the bag. Awake finds the
 * sibling WJSSMatCardComponent and sets two hooks on the card logic. Excute adds Data[0] units of
 * matConfig.Id and then plays the main wave's move-down tween. ResPrizeAction adds the same amount
 * without the tween.
 */
namespace ET
{
    [FriendClass(typeof(WJSSAddMatExcuteComponent))]
    public static class WJSSAddMatExcuteComponentSystem
    {
        public static void Excute(this WJSSAddMatExcuteComponent self)
        {
            WJSSBagComponentSystem.AddMat(WJSSBagComponent.Instance, self.matCom.matConfig.Id, self.matCom.matConfig.Data[0]);
            WJSSMainWaveComponentSystem.MoveDownTween(WJSSMainWaveComponent.Instance);
        }
        
        public class AwakeSystem : AwakeSystem<WJSSAddMatExcuteComponent>
        {
            public override void Awake(WJSSAddMatExcuteComponent self)
            {
                self.matCom = self.GetParent<WJSSBlockCardEntity>().GetComponent<WJSSMatCardComponent>();
                self.matCom.MainWaveLogic.Excute = self.Excute;
                self.matCom.MainWaveLogic.ResPrizeAction = () => WJSSBagComponentSystem.AddMat(WJSSBagComponent.Instance, self.matCom.matConfig.Id, self.matCom.matConfig.Data[0]);
            }
        }

        public class DestroySystem : DestroyBeforeSystem<WJSSAddMatExcuteComponent>
        {
            public override void Destroy(WJSSAddMatExcuteComponent self)
            {

            }
        }
    }
}

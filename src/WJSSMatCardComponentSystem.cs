/*
 * Turns a block card into a material card chosen by config. InitCard loads the WJSSMatConfig for
 * the card logic's ConfigId, shows its name, adds the component type named by SelectLogicCom and
 * sets Reset to ResetCard. ResetCard removes that same type again. Awake must run first so that
 * cardEntity and MainWaveLogic are set.
 */
namespace ET
{
    [FriendClass(typeof(WJSSMatCardComponent))]
    public static class WJSSMatCardComponentSystem
    {
        public static void ResetCard(this WJSSMatCardComponent self)
        {
            // The type is looked up from the same ET-prefixed name that InitCard used. This relies
            // on matConfig being unchanged since InitCard.
            var type = Game.EventSystem.GetType($"ET.{self.matConfig.SelectLogicCom}");
            self.cardEntity.RemoveComponent(type);
        }


        /// <summary>
        /// The mat config's SelectLogicCom component is added to the card; its Awake sets what
        /// the card does when the hero reaches it.
        /// </summary>
        public static void InitCard(WJSSMatCardComponent self)
        {
            self.matConfig = WJSSMatConfigCategory.Instance.Get(self.MainWaveLogic.ConfigId);
            self.MainWaveLogic.card.m_title.text = self.matConfig.MatName;
            // The added component's type comes from config text, so SelectLogicCom must name a
            // type that EventSystem knows.
            self.cardEntity.AddComponent(Game.EventSystem.GetType($"ET.{self.matConfig.SelectLogicCom}"));
            self.MainWaveLogic.Reset = self.ResetCard;
        }

        public class AwakeSystem : AwakeSystem<WJSSMatCardComponent>
        {
            public override void Awake(WJSSMatCardComponent self)
            {
                self.cardEntity = self.GetParent<WJSSBlockCardEntity>();
                self.MainWaveLogic=self.cardEntity.GetComponent<WJSSMainWaveCardLogicComponent>();
            }
        }

        public class DestroySystem : DestroyBeforeSystem<WJSSMatCardComponent>
        {
            public override void Destroy(WJSSMatCardComponent self)
            {

            }
        }
    }
}

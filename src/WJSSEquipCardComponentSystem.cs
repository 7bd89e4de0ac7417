/*
 * Implements the equipment card type. Awake caches the parent card entity and its logic component.
 * InitCard reads the equip config by the logic's ConfigId, fills the title and attack text, and
 * installs Excute as the logic's handler. A later Excute on the card then adds one of that
 * equipment to the bag and moves the wave down.
 */
namespace ET
{
	[FriendOf(typeof(WJSSEquipCardComponent))]
	public static class WJSSEquipCardComponentSystem
	{
		public class AwakeSystem : AwakeSystem<WJSSEquipCardComponent>
		{
			public override void Awake(WJSSEquipCardComponent self)
			{
				self.cardEntity = self.GetParent<WJSSBlockCardEntity>();
				// The logic component's own Awake also assigns MainWaveLogic right after adding
				// this component, and that assignment is what InitCard relies on.
				self.MainWaveLogic = self.cardEntity.GetComponent<WJSSMainWaveCardLogicComponent>();
			}
		}

		public class DestroySystem : DestroyBeforeSystem<WJSSEquipCardComponent>
		{
			public override void Destroy(WJSSEquipCardComponent self)
			{

			}
		}

		public static void InitCard(WJSSEquipCardComponent self)
		{
			WJSSEquipConfig config = WJSSEquipConfigCategory.Instance.Get(self.MainWaveLogic.ConfigId);
			self.MainWaveLogic.card.m_title.text = config.EquipName;
			self.MainWaveLogic.card.m_EquipDesc.text = "攻击 " + config.Damage;
			// This handler stays installed until the card is recycled, which nulls Excute.
			self.MainWaveLogic.Excute = self.Excute;
		}

		public static void Excute(this WJSSEquipCardComponent self)
		{
			// 增加背包装备材料
			WJSSBagComponentSystem.AddEquipMat(WJSSBagComponent.Instance, self.MainWaveLogic.ConfigId, 1);
			// The bag is updated before the wave tween starts.
			WJSSMainWaveComponentSystem.MoveDownTween(WJSSMainWaveComponent.Instance);
		}
	}
}

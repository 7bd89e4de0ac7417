/*
 * Drives one card's view on the three-column board. Awake creates the UI object on the main wave
 * panel and adds the monster, equipment and material components that point back at this logic.
 * InitData places the card by column and row. NextPos and MovePct advance it one row toward the
 * front while keeping the shared CurrentCardArr grid (index RowIndex*3+ColumeIndex) in step. A
 * card moving on from row 0 is reset and returned to the pool. The KB prize methods show a
 * clickable prize that runs ResPrizeAction, and RefreshCard and ShowDamageTip update the HP bar
 * and damage numbers.
 */
using UnityEngine;

namespace ET
{
    [FriendOf(typeof(WJSSMainWaveComponent))]
    public static class WJSSMainWaveCardLogicComponentSystem
    {
        public class AwakeSystem : AwakeSystem<WJSSMainWaveCardLogicComponent>
        {
            public override void Awake(WJSSMainWaveCardLogicComponent self)
            {
                // Each pooled card gets its view on the board and the three type components; the
                // type's InitCard then sets what the card does.
                self.card = FUI_MonsterCard.CreateInstance(self);
                FUI_MainPanelComponent.Instance.mainPanel.m_MainWaveCom.self.AddChild(self.card.self);
                self.card.self.position = CommonValue.CardDefaultPos;
                self.CardEntity.AddComponent<WJSSMonsterCardComponent>().MainWaveLogic = self;
                self.CardEntity.AddComponent<WJSSEquipCardComponent>().MainWaveLogic = self;
                self.CardEntity.AddComponent<WJSSMatCardComponent>().MainWaveLogic = self;
            }
        }
        
        public class DestroySystem : DestroyBeforeSystem<WJSSMainWaveCardLogicComponent>
        {
            public override void Destroy(WJSSMainWaveCardLogicComponent self)
            {

            }
        }
        
        public static void InitData(this WJSSMainWaveCardLogicComponent self, CardData data)
        {
            self.cardData = data;
            self.card.m_MiShiCtrl.selectedIndex = data.IsMiShi ? 1 : 0;
            self.card.m_PanTuCtrl.selectedIndex = 0;
            // A pooled card may still hold the previous use's prize action, so it is cleared on
            // every init.
            self.ResPrizeAction = null;
            
            // Only columns 0-2 are handled. Any other column leaves the old position and RowPosArr
            // in place.
            if (self.cardData.ColumeIndex == 0)
            {
                self.card.self.position = CommonValue.LeftPosArr[self.cardData.RowIndex];
                self.RowPosArr = CommonValue.LeftPosArr;
            }
            else if(self.cardData.ColumeIndex == 1)
            {
                self.card.self.position = CommonValue.CenterPosArr[self.cardData.RowIndex];
                self.RowPosArr = CommonValue.CenterPosArr;
            }
            else if(self.cardData.ColumeIndex == 2)
            {
                self.card.self.position = CommonValue.RightPosArr[self.cardData.RowIndex];
                self.RowPosArr = CommonValue.RightPosArr;
            }

            self.card.m_CardTypeCtrl.selectedIndex = self.cardData.CardType;
            // The view is named by its board slot (0-2 the front row) and shown while on the board.
            self.card.self.name = "Card" + (self.RowIndex * 3 + self.ColumeIndex);
            self.card.self.visible = true;
            // Column 0 draws at order 2 and column 2 at order 0, so left cards sit above right
            // ones.
            self.card.self.sortingOrder = 2 - self.cardData.ColumeIndex;
        }

        public static void MovePct(this WJSSMainWaveCardLogicComponent self, float pct)
        {
            // Interpolates from the slot one row behind to the current slot. After NextPos lowers
            // RowIndex, pct 0 is the old slot and pct 1 the new one. RowIndex + 1 must be inside
            // RowPosArr.
            self.card.self.position = Vector3.Lerp(self.RowPosArr[self.RowIndex + 1], self.RowPosArr[self.RowIndex], pct);
        }

        public static void NextPos(this WJSSMainWaveCardLogicComponent self)
        {
            // 清除当前位置
            WJSSMainWaveComponent.Instance.CurrentCardArr[self.RowIndex * 3 + self.ColumeIndex] = null;

            // 当行数数值为0时 回收卡牌
            if (self.RowIndex <= 0)
            {
                // A front-row card leaves the board instead of moving to row -1 through this path.
                self.RecycleCard();
                return;
            }
            
            // 行数减一
            self.cardData.RowIndex -= 1;
            self.card.self.name = "Card" + (self.RowIndex * 3 + self.ColumeIndex);
            WJSSMainWaveComponent.Instance.CurrentCardArr[self.RowIndex * 3 + self.ColumeIndex] = self.CardEntity;
            return;
        }

        public static void RecycleCard(this WJSSMainWaveCardLogicComponent self)
        {
            self.card.self.position = CommonValue.CardDefaultPos;
            self.card.self.visible = false;
            self.card.self.name = string.Empty;
            self.card.m_title.text = string.Empty;
            // The type's Reset handler runs before the card goes back to the pool, and it is
            // nulled further down.
            self.Reset?.Invoke();
            self.card.m_BXSCtrl.selectedIndex = 0;
            self.card.m_KBCtrl.selectedIndex = 0;
            self.card.m_KBPrizeCtrl.selectedIndex = 0;
            // The entity is queued in the pool before its state is fully cleared. This is fine
            // here because nothing fetches in between.
            WJSSCardPoolComponentSystem.RecycleCard(WJSSCardPoolComponent.Instance, self.CardEntity);
            WJSSMainWaveComponent.Instance.CurrentCardArr[self.RowIndex * 3 + self.ColumeIndex] = null;
            // The row drops by one after the cell is cleared; from the front row that leaves -1,
            // off the board.
            self.ChangeRow(-1);
            // With both handlers dropped, the card does nothing on Excute or Reset until a type
            // InitCard installs new ones.
            self.CardEntity.mainWaveLogic.Reset = null;
            self.CardEntity.mainWaveLogic.Excute = null;
            self.card.self.sortingOrder = 0;
        }

        public static void ChangeRow(this WJSSMainWaveCardLogicComponent self, int offset)
        {
            self.cardData.RowIndex += offset;
        }

        public static void ActiveKBTip(this WJSSMainWaveCardLogicComponent self, bool state = true)
        {
            // 装备不需要积分领取
            if (self.cardData.CardType == (int)UnitType.Equipment)
            {
                self.card.m_KBPrizeCtrl.selectedIndex = 0;
                return;
            }

            // 显示项
            self.card.m_KBPrizeCtrl.selectedIndex = state ? 1 : 0;

            if (!state)
            {
                return;
            }
            
            // 直接领取的点击事件
            self.card.self.onClick.Set(() =>
            {
                self.GetKBPrizeDirectly(1);
                // The record is saved right after each direct claim.
                GameRecordComponent.Instance.SaveGameRecord();
            });
        }

        // 直接领取材料 装备 提示
        public static void GetKBPrizeDirectly(this WJSSMainWaveCardLogicComponent self, int count = 1)
        {
            // 卡牌位置移动 提示显示
            WJSSMainWaveComponentSystem.HideAllKBPrize(WJSSMainWaveComponent.Instance);
        
            // 拿到奖励 增加积分 及 获得数百分比
            for (int i = 0; i < count; i++)
            {
                // The reward action runs count times. With no action set, nothing is granted.
                self.ResPrizeAction?.Invoke();
            }
            
            self.card.self.onClick.Clear();
            self.card.m_KBPrizeCtrl.selectedIndex = 0;
        }
        
        // 清除点击事件及相关可点击内容
        public static void ClearKBPrizeFunc(this WJSSMainWaveCardLogicComponent self)
        {
            self.card.self.onClick.Clear();
            self.card.m_KBPrizeCtrl.selectedIndex = 0;
        }

        public static void RefreshCard(this WJSSMainWaveCardLogicComponent self)
        {
            // Reads final HP and MaxHP from the numeric component as longs for the progress bar.
            long nowHp = self.CardEntity.numCom[NumericType.HP];
            long maxHp = self.CardEntity.numCom[NumericType.MaxHP];
            self.card.m_Blood.self.value = nowHp;
            self.card.m_Blood.self.max = maxHp;
        }

        public static void ShowDamageTip(this WJSSMainWaveCardLogicComponent self, AttackDataResponse rep)
        {
            // Each hit takes a pooled list item. Stopping and replaying its first transition
            // restarts the animation even when the item was reused.
            var tipItem = self.card.m_DamageList.AddItemFromPool().asCom;
            tipItem.GetChildAt(0).text = "-" + rep.Damage;
            var transition = tipItem.GetTransitionAt(0);
            transition.Stop();
            transition.Play();
        }
        
        /// <summary>
        /// Unlike RecycleCard, this also resets the MiShi controller. It leaves the row and
        /// sortingOrder unchanged, so the grid cell cleared is the card's current one.
        /// </summary>
        public static void ClearCardData(this WJSSMainWaveCardLogicComponent self)
        {
            self.card.m_BXSCtrl.selectedIndex = 0;
            self.card.m_KBCtrl.selectedIndex = 0;
            self.card.m_KBPrizeCtrl.selectedIndex = 0;
            self.card.m_MiShiCtrl.selectedIndex = 0;
            self.card.self.position = CommonValue.CardDefaultPos;
            self.card.self.visible = false;
            self.card.self.name = string.Empty;
            self.card.m_title.text = string.Empty;
            self.Reset?.Invoke();
            WJSSCardPoolComponentSystem.RecycleCard(WJSSCardPoolComponent.Instance, self.CardEntity);
            // The grid cell is cleared after the entity is back in the pool, using the row the
            // card still holds.
            WJSSMainWaveComponent.Instance.CurrentCardArr[self.RowIndex * 3 + self.ColumeIndex] = null;
            self.Reset = null;
            self.Excute = null;
        }
    }
}

using System;
using UnityEngine;

namespace ET
{
    /// <summary>
    /// A card's place on the board, its view and the actions its type component sets.
    /// </summary>
    public class WJSSMainWaveCardLogicComponent : Entity
    {
        public CardData cardData;
        public FUI_MonsterCard card;
        public Vector3[] RowPosArr;
        public Action Excute;
        public Action Reset;
        public Action ResPrizeAction;

        public int RowIndex => this.cardData.RowIndex;
        public int ColumeIndex => this.cardData.ColumeIndex;
        public int ConfigId => this.cardData.ConfigId;
        public WJSSBlockCardEntity CardEntity => this.GetParent<WJSSBlockCardEntity>();
    }
}

using System;

namespace ET
{
    /// <summary>
    /// A card with stats: the hero, or a pooled board card (monster, equipment or material).
    /// </summary>
    public class WJSSBlockCardEntity : Entity
    {
        public NumericComponent numCom;
        public UnitConfig config;
        public Action RefreshCard;

        public WJSSMainWaveCardLogicComponent mainWaveLogic => this.GetComponent<WJSSMainWaveCardLogicComponent>();
    }
}

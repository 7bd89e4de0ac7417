/*
 * Links a material card's block card, board logic and WJSSMatConfig.
 */
namespace ET
{
    public class WJSSMatCardComponent : Entity
    {
        public WJSSBlockCardEntity cardEntity;
        public WJSSMainWaveCardLogicComponent MainWaveLogic;
        public WJSSMatConfig matConfig;
    }
}

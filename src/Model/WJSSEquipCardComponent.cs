/*
 * Holds an equipment card's WJSSBlockCardEntity and its WJSSMainWaveCardLogicComponent.
 */
namespace ET
{
    public class WJSSEquipCardComponent : Entity
    {
        public WJSSBlockCardEntity cardEntity;
        public WJSSMainWaveCardLogicComponent MainWaveLogic;
    }
}

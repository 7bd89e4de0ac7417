/*
 * Ties a monster card's entity, board logic, damage handler and UnitConfig together; cardData and
 * card are read through MainWaveLogic, so it must be set before they are used.
 */
namespace ET
{
    public class WJSSMonsterCardComponent : Entity
    {
        public WJSSMainWaveCardLogicComponent MainWaveLogic;
        public WJSSBlockCardEntity CardEntity;
        public WJSSBattleDamageCalComponent DamageCom;
        public UnitConfig config;

        public CardData cardData => this.MainWaveLogic.cardData;
        public FUI_MonsterCard card => this.MainWaveLogic.card;
    }
}

using DG.Tweening;

namespace ET
{
    /// <summary>
    /// The 3x3 card board of the current map (row 0 in front of the hero) and its map state.
    /// </summary>
    public class WJSSMainWaveComponent : Entity
    {
        public static WJSSMainWaveComponent Instance;
        public WJSSBlockCardEntity[] CurrentCardArr;
        public bool MoveState;
        public bool KBInit;
        public bool KBState;
        public Tweener CardMoveTween;
        public WJSSMapConfig currentMap;
        public string[] MonsterNameArr;
        public string[] MatNameArr;
    }
}

/*
 * Holds the hero card's state: card entities and UI views, hero data, tweens for moving and
 * looping attacks with from and to positions, left and right weapon combo lists with their
 * indices, a drag type, NeiGongDict and maxLevel.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using FairyGUI;
using UnityEngine;

namespace ET
{
    public class WJSSHeroCardComponent : Entity
    {
        public static WJSSHeroCardComponent Instance;
        public WJSSBlockCardEntity CardEntity;
        public FUI_HeroCard HeroCard;
        public FUI_SkillConfigCom EquipSkillCom;
        public HeroData data;
        public WJSSBlockCardEntity faceCard;
        public Tweener MoveTween;
        public int TargetPos;
        public Vector3 from;
        public Vector3 to;
        public WJSSBattleDamageCalComponent DamageCom;
        public Tweener AttackLoopTween;
        public bool NextIsLeft = false;
        public int BattleWeaponIndex;
        /// <summary>
        /// The lists and the dictionary have no initializers, so they stay null until something
        /// assigns them.
        /// </summary>
        public List<WJSSEquipComboEntity> LeftWeaponComList;
        public List<WJSSEquipComboEntity> RightWeaponComList;
        public GObject SelectEquipCombo;
        public int CastWeaponIndex;

        public int DragType;
        public Dictionary<int,SkillData> NeiGongDict;
        public int maxLevel;
    }
}

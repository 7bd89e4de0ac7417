/*
 * Forwards the object given to AddChild for FUI_MatCountPop_popup to that instance's own Awake.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;

namespace ET
{
    public class FUI_MatCountPop_popupAwakeSystem : AwakeSystem<FUI_MatCountPop_popup, FairyGUI.GObject>
    {
        public override void Awake(FUI_MatCountPop_popup self, FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
}

/*
 * Forwards the Awake event for FUI_RankSelectBtn, with its GObject, to the instance's Awake.
 */
using FairyGUI;
using System.Numerics;
namespace ET
{
    public class FUI_RankSelectBtnAwakeSystem : AwakeSystem<FUI_RankSelectBtn, GObject>
    {
        public override void Awake(FUI_RankSelectBtn self, GObject go)
        {
            self.Awake(go);
        }
    }
}

/*
 * Forwards the GObject given to AddChild into the Awake of FUI_ExpPro.
 */
using FairyGUI;

namespace ET
{
    public class FUI_ExpProAwakeSystem : AwakeSystem<FUI_ExpPro,FairyGUI.GObject>
    {
        public override void Awake(FUI_ExpPro self,FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
}

/*
 * Forwards the GObject passed to AddChild into FUI_ListItemBtn.Awake.
 */
namespace ET
{
	public class FUI_ListItemBtnAwakeSystem : AwakeSystem<FUI_ListItemBtn, FairyGUI.GObject> 
	{
		public override void Awake(FUI_ListItemBtn self, FairyGUI.GObject go)
		{
			self.Awake(go);
		}
	}
}

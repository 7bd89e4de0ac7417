/*
 * Routes the awake call for FUI_CDKeyPrizeCom, with its GObject argument, to that class's Awake
 * method.
 */
using FairyGUI;

namespace ET
{
	public class FUI_CDKeyPrizeComAwakeSystem : AwakeSystem<FUI_CDKeyPrizeCom, GObject>
	{
		public override void Awake(FUI_CDKeyPrizeCom self, GObject go)
		{
			self.Awake(go);
		}
	}
}

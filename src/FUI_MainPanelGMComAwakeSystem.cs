/*
 * Forwards the GObject given to AddChild for FUI_MainPanelGMCom to its Awake method.
 */
using UnityEngine;
using FairyGUI;

namespace ET
{
	public class FUI_MainPanelGMComAwakeSystem : AwakeSystem<FUI_MainPanelGMCom, FairyGUI.GObject>
	{
		public override void Awake(FUI_MainPanelGMCom self, FairyGUI.GObject go)
		{
			self.Awake(go);
		}
	}
}

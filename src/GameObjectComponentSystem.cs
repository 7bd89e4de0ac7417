/*
 * Binds a GameObjectComponent to the GameObject given at awake and calls EnsureUnitIdComponent
 * with the parent entity's id.
 */
using UnityEngine;

namespace ET
{
	[FriendClass(typeof (GameObjectComponent))]
	[FriendClass(typeof(GameObjectComponentSystem))]
	public static class GameObjectComponentSystem
	{
		public class AwakeSystem: AwakeSystem<GameObjectComponent, GameObject>
		{
			public override void Awake(GameObjectComponent self, GameObject go)
			{
				self.GameObject = go;
				self.tran = go.transform;
				self.GameObject.EnsureUnitIdComponent(self.Parent.Id);

				// Needs a direct child named Model: Transform.Find returns null otherwise, and
				// reading .gameObject on null then throws.
				self.Model = self.tran.Find("Model").gameObject;
			}
		}
	}
}

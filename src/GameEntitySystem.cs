/*
 * Registers empty awake and before-destroy hooks for GameEntity, so both lifecycle steps run and
 * do no extra work.
 */
using UnityEngine;

namespace ET
{
	[FriendClass(typeof(GameEntity))]
	[FriendClass(typeof(GameEntitySystem))]
	public static class GameEntitySystem
	{
		public class AwakeSystem: AwakeSystem<GameEntity>
		{
			public override void Awake(GameEntity self)
			{
			}
		}

		public class DestroySystem: DestroyBeforeSystem<GameEntity>
		{
			public override void Destroy(GameEntity self)
			{
			}
		}
	}
}

/*
 * Publishes each awakened GlobalCameraComponent as the static Instance. The before-destroy hook is
 * empty, so Instance still points at the component after it is destroyed.
 */
namespace ET
{
	[FriendClass(typeof(GlobalCameraComponent))]
	[FriendClass(typeof(GlobalCameraComponentSystem))]
	public static class GlobalCameraComponentSystem
	{
		public class AwakeSystem: AwakeSystem<GlobalCameraComponent>
		{
			public override void Awake(GlobalCameraComponent self)
			{
				GlobalCameraComponent.Instance = self;
			}
		}

		public class DestroySystem: DestroyBeforeSystem<GlobalCameraComponent>
		{
			public override void Destroy(GlobalCameraComponent self)
			{
			}
		}
	}
}

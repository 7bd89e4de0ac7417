/*
 * Sets each awakened CameraComponent as the static Instance, so the latest one wins.
 */
namespace ET
{
	[FriendClass(typeof(CameraComponent))]
	[FriendClass(typeof(CameraComponentSystem))]
	public static class CameraComponentSystem
	{
		public class AwakeSystem: AwakeSystem<CameraComponent>
		{
			public override void Awake(CameraComponent self)
			{
				CameraComponent.Instance = self;
			}
		}
	}
}

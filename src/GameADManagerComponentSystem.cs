/*
 * Publishes each awakened GameADManagerComponent as the static Instance, so it can be reached
 * without a reference; a later awake overwrites the earlier one.
 */
namespace ET
{
    [FriendClass(typeof (ET.GameADManagerComponent))]
    [FriendClass(typeof (ET.GameADManagerComponentSystem))]
    public static class GameADManagerComponentSystem
    {
        public class AwakeSystem : AwakeSystem<GameADManagerComponent>
        {
            public override void Awake(GameADManagerComponent self)
            {
                GameADManagerComponent.Instance = self;
            }
        }
    }
}

/*
 * Publishes each awakened WJSSGaiBangMapComponent as the static Instance. Its before-destroy hook
 * is empty, so Instance is left pointing at a destroyed component until another one awakes.
 */
namespace ET
{
    [FriendClass(typeof(ET.WJSSGaiBangMapComponent))]
    [FriendClass(typeof(ET.WJSSGaiBangMapComponentSystem))]
    public static class WJSSGaiBangMapComponentSystem
    {
        public class AwakeSystem: AwakeSystem<WJSSGaiBangMapComponent>
        {
            public override void Awake(WJSSGaiBangMapComponent self)
            {
                WJSSGaiBangMapComponent.Instance = self;
            }
        }
        
        public class DestroySystem : DestroyBeforeSystem<WJSSGaiBangMapComponent>
        {
            public override void Destroy(WJSSGaiBangMapComponent self)
            {
            }
        }
    }
}

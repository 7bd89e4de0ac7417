/*
 * Links each ChuZhaoInfoEntity to its parent WJSSEquipComboEntity through the combo field on
 * awake; its before-destroy hook does nothing.
 */
namespace ET
{
    [FriendClass(typeof (ChuZhaoInfoEntity))]
    [FriendClass(typeof (ChuZhaoInfoEntitySystem))]
    public static class ChuZhaoInfoEntitySystem
    {
        public class AwakeSystem : AwakeSystem<ChuZhaoInfoEntity>
        {
            public override void Awake(ChuZhaoInfoEntity self)
            {
                self.combo = self.GetParent<WJSSEquipComboEntity>();
            }
        }

        /// <summary>
        /// Empty, so the combo link is left in place when the entity is destroyed.
        /// </summary>
        public class DestroySystem : DestroyBeforeSystem<ChuZhaoInfoEntity>
        {
            public override void Destroy(ChuZhaoInfoEntity self)
            {
            }
        }
    }
}

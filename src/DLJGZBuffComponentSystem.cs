/*
 * Gives a buff a 300 percent damage increase tied to the combo move of the buff's source. The
 * increase lasts until ChuZhaoEnd removes the buff. Awake binds AddDamagePctFunc to the parent
 * BuffEntity's GetDamagePct and ChuZhaoEnd to its end hook.
 */
namespace ET
{
    [FriendClass(typeof(DLJGZBuffComponent))]
    public static class DLJGZBuffComponentSystem
    {
        /// <summary>
        /// 打龙金刚掌命中蓝手第二掌，伤害再增加 300%（当场不消失，出第一掌后消失）
        /// </summary>
        public static int AddDamagePctFunc(this DLJGZBuffComponent self)
        {
            // Returns 0 only when the move list is non-empty and its first entry is not the
            // source's combo ChuZhaoInfo. An empty list still yields 300.
            if (WJSSBattleInfoComponent.Instance.ChuZhaoList.Count>0 && WJSSBattleInfoComponent.Instance.ChuZhaoList[0] != self.buff.from.combo.ChuZhaoInfo)
            {
                return 0;
            }
            return 300;
        }
        
        public static void ChuZhaoEnd(this DLJGZBuffComponent self,ChuZhaoInfoEntity info)
        {
            WJSSBattleInfoComponentSystem.RemoveBuff(WJSSBattleInfoComponent.Instance,self.buff);
        }
        
        public class AwakeSystem : AwakeSystem<DLJGZBuffComponent>
        {
            public override void Awake(DLJGZBuffComponent self)
            {
                self.buff = self.GetParent<BuffEntity>();
                self.buff.GetDamagePct = self.AddDamagePctFunc;
                self.buff.ChuZhaoEnd = self.ChuZhaoEnd;
            }
        }

        public class DestroySystem : DestroyBeforeSystem<DLJGZBuffComponent>
        {
            public override void Destroy(DLJGZBuffComponent self)
            {
                
            }
        }
    }
}

/*
 * Exchanges materials for a skill: SelectAction reads material id and count pairs from the
 * component's config, spends them through the bag and, only when that succeeds, adds one ZhaoShi
 * item of the configured skill and shows its name. Its Awake and Destroy systems do nothing.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;
using TapTap.Common;

namespace ET
{
    public static class WJSSBXSAddZhaoShiComponentSystem
    {
        public class AwakeSystem : AwakeSystem<WJSSBXSAddZhaoShiComponent>
        {
            
        }

        public static bool SelectAction(this WJSSBXSAddZhaoShiComponent self)
        {
            // Data holds a skill id at index 0 followed by material id/count pairs: Data {501, 10,
            // 2, 11, 3} gives (5 - 1) / 2 = 2 pairs, ids {10, 11} and counts {2, 3}, and the skill
            // added is 501.
            var matListLen = (self.config.Data.Length - 1) / 2;
            var matIdArr = new int[matListLen];
            var matCountArr = new int[matListLen];
            var index = 1;
            var arrIndex = 0;
            while (index < self.config.Data.Length)
            {
                matIdArr[arrIndex] = self.config.Data[index];
                matCountArr[arrIndex] = self.config.Data[index + 1];
                index += 2;
                arrIndex++;
            }

            // A bag that cannot pay gets a red tip and a false result, and no skill item is added.
            if (!WJSSBagComponentSystem.CheckAndCostMatArr(WJSSBagComponent.Instance, matIdArr, matCountArr))
            {
                FUI_MainPanelComponentSystem.ShowRedTip(FUI_MainPanelComponent.Instance,"材料不足");
                return false;
            }
            var skillConfig = WJSSSkillConfigCategory.Instance.Get(self.config.Data[0]);
            WJSSBagComponentSystem.AddZhaoShiMat(WJSSBagComponent.Instance, self.config.Data[0], 1);
            WJSSBagComponentSystem.ShowSkillTip(WJSSBagComponent.Instance, "获得秘笈:" + skillConfig.SkillName);
            return true;
        }

        public class DestroySystem : DestroyBeforeSystem<WJSSBXSAddZhaoShiComponent>
        {
            public override void Destroy(WJSSBXSAddZhaoShiComponent self)
            {
                
            }
        }
    }
}

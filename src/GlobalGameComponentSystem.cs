/*
 * Holds shared game references and puts the FairyGUI stage camera on top of the main URP camera.
 */
using LM;
using UnityEngine;
using UnityEngine.Rendering.Universal;

namespace ET
{
    public static class GlobalGameComponentSystem
    {
        public static void AddUICameraInStack(this GlobalGameComponent self, UniversalAdditionalCameraData urpCamera = null)
        {
            if (urpCamera == null)
            {
                urpCamera = FairyGUI.StageCamera.main.GetUniversalAdditionalCameraData();
            }

            // The given camera data, or the stage camera's own, is set to Overlay, and the stage
            // camera is appended to the main camera's stack so the UI renders over the scene.
            urpCamera.renderType = CameraRenderType.Overlay;
            var cameraData = Camera.main.GetUniversalAdditionalCameraData();
            cameraData.cameraStack.Add(FairyGUI.StageCamera.main);
        }

        public class AwakeSystem : AwakeSystem<GlobalGameComponent>
        {
            public override void Awake(GlobalGameComponent self)
            {
                GlobalGameComponent.Instance = self;
                // GameRef is looked up by its scene path, so it must exist under Entrance when
                // Awake runs.
                self.GameRef = GameObject.Find("Entrance/GameRef");
                self.commonConfig = CommonConfigCategory.Instance.Get(1001);
            }
        }
    }
}

// Stand-in for UnityEngine.Camera and the render pipeline's camera data (no Unity, no renderer here):
// cameras only keep their render type and camera stack.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static Camera mainCamera;

        internal Rendering.Universal.UniversalAdditionalCameraData additionalData;

        public static Camera main => mainCamera ??= GameObject.Find("Main Camera").GetComponent<Camera>();
    }
}

namespace UnityEngine.Rendering.Universal
{
    public enum CameraRenderType
    {
        Overlay,
    }

    public class UniversalAdditionalCameraData
    {
        public CameraRenderType renderType;
        public List<Camera> cameraStack = new List<Camera>();
    }

    public static class CameraExtensions
    {
        public static UniversalAdditionalCameraData GetUniversalAdditionalCameraData(this Camera camera) =>
            camera.additionalData ??= new UniversalAdditionalCameraData();
    }
}

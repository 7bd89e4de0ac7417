// Stand-in for FairyGUI's stage camera (the camera that draws the UI): a plain scene camera.
using UnityEngine;

namespace FairyGUI
{
    public static class StageCamera
    {
        private static Camera camera;

        public static Camera main => camera ??= new GameObject("Stage Camera").AddComponent<Camera>();
    }
}

// Stand-in for the Unity engine's player loop (no Unity here): the host program advances the frame clock
// through it, and Application.Quit asks it to stop.
namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>Set by Application.Quit; the host ends its frame loop when it is set.</summary>
        public static bool QuitRequested;

        /// <summary>One frame of deltaTime seconds: advances the clocks of the stand-ins (DOTween).</summary>
        public static void Tick(float deltaTime)
        {
            DG.Tweening.DOTween.Tick(deltaTime);
        }
    }
}

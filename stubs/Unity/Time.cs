// Stand-in for UnityEngine.Time (no Unity here): game time, advanced by EngineLoop.Tick.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }
}

// Stand-in for Unity's math types (no Unity here): Mathf, Vector2, Quaternion, Random.
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);

        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion
    {
    }

    /// <summary>Only named by a using alias in the game.</summary>
    public static class Random
    {
    }
}

// Stand-in for UnityEngine.Vector3 (no Unity here): a plain 3-component vector.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}

using UnityEngine;

namespace ET
{
    /// <summary>Tags a scene object with the id of the unit entity that owns it.</summary>
    public class UnitIdComponent : MonoBehaviour
    {
        public long UnitId;
    }

    public static class UnitIdComponentHelper
    {
        public static void EnsureUnitIdComponent(this GameObject gameObject, long id)
        {
            if (!gameObject.TryGetComponent(out UnitIdComponent component))
            {
                component = gameObject.AddComponent<UnitIdComponent>();
            }
            component.UnitId = id;
        }
    }
}

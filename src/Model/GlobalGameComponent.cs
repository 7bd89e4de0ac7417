/*
 * Holds a scene GameObject and a CommonConfig, reached through a static Instance.
 */
using UnityEngine;

namespace ET
{
    public class GlobalGameComponent : Entity
    {
        public static GlobalGameComponent Instance;

        public GameObject GameRef;
        public CommonConfig commonConfig;
    }
}

using UnityEngine;

namespace ET
{
    /// <summary>The scene object of an entity, its transform, and its child "Model".</summary>
    public class GameObjectComponent : Entity
    {
        public GameObject GameObject;
        public Transform tran;
        public GameObject Model;
    }
}

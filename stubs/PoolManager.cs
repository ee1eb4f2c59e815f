// Stand-in for PathologicalGames' PoolManager: pools named after their GameObject reuse despawned
// instances and make new ones from the factories the host registers by prefab name.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        public readonly Dictionary<string, Func<Transform>> prefabs = new Dictionary<string, Func<Transform>>();
        readonly Dictionary<Transform, string> prefabOf = new Dictionary<Transform, string>();
        readonly List<Transform> despawned = new List<Transform>();

        void Awake()
        {
            PoolManager.Pools[name] = this;
        }

        public Transform Spawn(string prefabName)
        {
            Transform instance = despawned.Find(t => prefabOf[t] == prefabName);
            if (instance == null)
            {
                instance = prefabs[prefabName]();
                prefabOf[instance] = prefabName;
            }
            despawned.Remove(instance);
            instance.parent = transform;
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
            despawned.Add(instance);
        }
    }
}

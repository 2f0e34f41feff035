// Stand-in for the PoolManager store asset (PathologicalGames): named pools that hand back a despawned
// instance of a prefab before they instantiate a new one.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		/// <summary>
		/// A pool created again under the same name, as a reloaded scene does, replaces the old one.
		/// </summary>
		public SpawnPool Create(string poolName)
		{
			var pool = new SpawnPool();
			pools[poolName] = pool;
			return pool;
		}

		public SpawnPool this[string poolName] { get { return pools[poolName]; } }
	}

	public class SpawnPool
	{
		readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
		readonly List<Transform> despawned = new List<Transform>();

		public Transform Spawn(Transform prefab)
		{
			var reused = despawned.Find(t => t != null && prefabOf[t] == prefab);
			if (reused != null)
			{
				despawned.Remove(reused);
				reused.gameObject.SetActive(true);
				return reused;
			}
			var instance = Object.Instantiate(prefab);
			prefabOf[instance] = prefab;
			return instance;
		}

		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
			if (!despawned.Contains(instance)) despawned.Add(instance);
		}
	}
}

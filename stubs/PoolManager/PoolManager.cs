// Stand-in for the PoolManager plug-in (PathologicalGames): named pools that spawn prefabs by reusing or cloning.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();

		static PoolManager()
		{
			Engine.Resetting += Pools.Clear;
		}
	}

	public class SpawnPoolsDict : Dictionary<string, SpawnPool>
	{
	}

	public class PrefabsDict : Dictionary<string, Transform>
	{
	}

	public class SpawnPool : MonoBehaviour
	{
		// Set by the scene (host) before Awake; the pool is found under it in PoolManager.Pools.
		public string poolName;
		public PrefabsDict prefabs = new PrefabsDict();

		Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
		// Spawn number of each instance's current life, so a delayed despawn ends only the life it was asked in.
		Dictionary<Transform, int> lives = new Dictionary<Transform, int>();
		int spawns;
		List<Transform> spawned = new List<Transform>();
		List<Transform> idle = new List<Transform>();

		Dictionary<Transform, int> preloads = new Dictionary<Transform, int>();

		// Host side: registers a prefab (an Engine.NewAsset root) under its name, with instances made ahead.
		public void AddPrefab(Transform prefab, int preload = 0)
		{
			prefabs[prefab.name] = prefab;
			preloads[prefab] = preload;
		}

		void Awake()
		{
			PoolManager.Pools[poolName] = this;
			foreach (KeyValuePair<Transform, int> p in preloads)
			{
				for (int i = 0; i < p.Value; i++)
				{
					Transform inst = Instantiate(p.Key);
					prefabOf[inst] = p.Key;
					inst.gameObject.SetActive(false);
					idle.Add(inst);
				}
			}
		}

		void OnDestroy()
		{
			SpawnPool p;
			if (PoolManager.Pools.TryGetValue(poolName, out p) && p == this)
			{
				PoolManager.Pools.Remove(poolName);
			}
		}

		public Transform Spawn(Transform prefab)
		{
			Transform inst = Take(prefab);
			if (inst == null)
			{
				inst = Instantiate(prefab);
				prefabOf[inst] = prefab;
			}
			else
			{
				inst.gameObject.SetActive(true);
			}
			return Spawned(inst);
		}

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			Transform inst = Take(prefab);
			if (inst == null)
			{
				inst = Instantiate(prefab, pos, rot);
				prefabOf[inst] = prefab;
			}
			else
			{
				inst.position = pos;
				inst.rotation = rot;
				inst.gameObject.SetActive(true);
			}
			return Spawned(inst);
		}

		Transform Take(Transform prefab)
		{
			idle.RemoveAll(t => t == null);
			Transform inst = idle.Find(t => prefabOf[t] == prefab);
			if (inst != null)
			{
				idle.Remove(inst);
			}
			return inst;
		}

		Transform Spawned(Transform inst)
		{
			spawned.Add(inst);
			lives[inst] = ++spawns;
			Broadcast(inst, "OnSpawned");
			return inst;
		}

		// The instance and its active children get the message, as the plug-in broadcasts it.
		static void Broadcast(Transform inst, string message)
		{
			foreach (Transform t in inst.GetComponentsInChildren<Transform>())
			{
				t.SendMessage(message);
			}
		}

		public void Despawn(Transform inst)
		{
			if (!spawned.Remove(inst))
			{
				return;
			}
			idle.Add(inst);
			Broadcast(inst, "OnDespawned");
			inst.gameObject.SetActive(false);
		}

		public void Despawn(Transform inst, float seconds)
		{
			StartCoroutine(DespawnLater(inst, seconds, lives[inst]));
		}

		IEnumerator DespawnLater(Transform inst, float seconds, int life)
		{
			yield return new WaitForSeconds(seconds);
			if (lives[inst] == life)
			{
				Despawn(inst);
			}
		}

		public void DespawnAll()
		{
			spawned.RemoveAll(t => t == null);
			foreach (Transform t in spawned.ToArray())
			{
				Despawn(t);
			}
		}
	}
}

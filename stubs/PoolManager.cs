// Stand-in for PathologicalGames' PoolManager: a pool spawns instances of its prefabs, keeps the
// despawned ones inactive and hands them out again. The host gives each prefab as a function that
// builds one fresh inactive instance (Unity's copying of a prefab asset is not rebuilt here).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool> ();
	}

	public class SpawnPool : MonoBehaviour
	{
		public readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>> ();
		readonly Dictionary<Transform, string> made = new Dictionary<Transform, string> ();
		readonly List<Transform> spawned = new List<Transform> ();
		readonly List<Transform> despawned = new List<Transform> ();

		public int Count { get { return spawned.Count; } }

		void Awake () { PoolManager.Pools[gameObject.name] = this; }

		void OnDestroy ()
		{
			if (PoolManager.Pools.TryGetValue (gameObject.name, out SpawnPool pool) && pool == this)
				PoolManager.Pools.Remove (gameObject.name);
		}

		public Transform Spawn (string prefabName, Vector3 pos, Quaternion rot)
		{
			Transform instance = despawned.Find (t => made[t] == prefabName);
			if (instance != null)
				despawned.Remove (instance);
			else {
				instance = prefabs[prefabName] ().transform;
				instance.name = prefabName;
				made[instance] = prefabName;
			}
			instance.parent = transform;
			instance.position = pos;
			instance.rotation = rot;
			spawned.Add (instance);
			instance.gameObject.SetActive (true);
			instance.gameObject.SendMessage ("OnSpawned");
			return instance;
		}

		public void Despawn (Transform instance)
		{
			if (!spawned.Remove (instance)) {
				Debug.Log ("Pool " + gameObject.name + ": " + instance.name + " is not out, so it is not put back again.");
				return;
			}
			despawned.Add (instance);
			instance.gameObject.SetActive (false);
		}

		public void DespawnAll ()
		{
			foreach (Transform instance in spawned.ToArray ())
				Despawn (instance);
		}
	}
}

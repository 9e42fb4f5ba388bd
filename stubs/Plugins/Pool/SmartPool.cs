// A plain stand-in for the object pool plug-in, written from this project's calls.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawn(path) gives an object of that Resources prefab: one that was killed or despawned, made
/// active again, else a new copy. Kill and Despawn detach the object and put it back, inactive.
/// An object the pool did not spawn is destroyed instead; a null one is ignored.
/// </summary>
public static class SmartPool
{
	static readonly Dictionary<string, List<GameObject>> s_free = new Dictionary<string, List<GameObject>>();
	static readonly Dictionary<GameObject, string> s_paths = new Dictionary<GameObject, string>(ReferenceEqualityComparer.Instance);

	static SmartPool()
	{
		Player.OnReset += () => { s_free.Clear(); s_paths.Clear(); };
	}

	public static GameObject Spawn(string path)
	{
		List<GameObject> free;
		if (s_free.TryGetValue(path, out free))
		{
			while (free.Count > 0)
			{
				GameObject pooled = free[free.Count - 1];
				free.RemoveAt(free.Count - 1);
				if (pooled != null)
				{
					pooled.SetActiveRecursively(true);
					return pooled;
				}
				s_paths.Remove(pooled);
			}
		}
		GameObject obj = (GameObject)Object.Instantiate(Resources.Load(path));
		s_paths[obj] = path;
		return obj;
	}

	public static void Kill(GameObject obj)
	{
		Despawn(obj);
	}

	public static void Despawn(GameObject obj)
	{
		if (obj == null)
			return;
		string path;
		if (!s_paths.TryGetValue(obj, out path))
		{
			Object.Destroy(obj);
			return;
		}
		List<GameObject> free;
		if (!s_free.TryGetValue(path, out free))
			s_free[path] = free = new List<GameObject>();
		if (free.Contains(obj))
			return;
		obj.transform.parent = null;
		obj.SetActiveRecursively(false);
		free.Add(obj);
	}
}

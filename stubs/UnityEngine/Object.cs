// A plain stand-in for the Unity engine, written from this project's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Base of every engine object. A destroyed object compares equal to null.</summary>
	public class Object
	{
		/// <summary>
		/// The finds walk only the components of the scene objects that Player lists, so asking for
		/// the GameObject type finds nothing here, while Unity returns GameObjects.
		/// </summary>
		static int s_nextId = 1;
		[NonSerialized] internal bool m_destroyed;
		[NonSerialized] readonly int m_id = s_nextId++;
		[NonSerialized] string m_name = "";

		public string name
		{
			get { return this is Component c && !IsNull(c.m_gameObject) ? c.m_gameObject.m_name : m_name; }
			set { if (this is Component c && !IsNull(c.m_gameObject)) c.m_gameObject.m_name = value; else m_name = value; }
		}

		public int GetInstanceID() { return m_id; }

		internal static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }

		public override int GetHashCode() { return m_id; }

		/// <summary>
		/// This gives the short type name, as in "Door (Camera)"; Unity's ToString includes the
		/// namespace, as in "Door (UnityEngine.Camera)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (!IsNull(obj)) Player.s_destroyQueue.Add(obj); }

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			float at = Time.time + t;
			Player.s_timers.Add(new Player.Timer { at = at, action = () => Destroy(obj), owner = null });
		}

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, position, rotation);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Player.s_objects)
			{
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_components)
					if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
			}
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Player.s_objects)
			{
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_components)
					if (type.IsInstanceOfType(c) && !c.m_destroyed) found.Add(c);
			}
			return found.ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.m_gameObject;
			if (!IsNull(go)) go.transform.root.gameObject.m_keepOnLoad = true;
		}
	}
}

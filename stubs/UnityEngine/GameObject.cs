// A plain stand-in for the Unity engine, written from this project's calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> m_components = new List<Component>();
		[NonSerialized] internal Transform m_transform;
		[NonSerialized] internal bool m_activeSelf = true;
		[NonSerialized] internal bool m_keepOnLoad;
		/// <summary>A template loaded from Resources: not in the scene, its scripts never run.</summary>
		[NonSerialized] internal bool m_isAsset;
		/// <summary>
		/// Any string is taken as a tag, unlike Unity, which raises an error when a tag that is not
		/// defined is set.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_isAsset = asset;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			if (!asset) Player.s_objects.Add(this);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_transform; t != null; t = t.m_parent)
					if (!t.m_gameObject.m_activeSelf) return false;
				return true;
			}
		}

		/// <summary>Old API: reads whether the object is active in the hierarchy, sets this object only.</summary>
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			List<GameObject> before = ActiveSubtree();
			m_activeSelf = value;
			Player.ActivationChanged(before, ActiveSubtree());
		}

		public void SetActiveRecursively(bool value)
		{
			List<GameObject> before = ActiveSubtree();
			SetFlagRecursively(m_transform, value);
			Player.ActivationChanged(before, ActiveSubtree());
		}

		static void SetFlagRecursively(Transform t, bool value)
		{
			t.m_gameObject.m_activeSelf = value;
			foreach (Transform c in t.m_children) SetFlagRecursively(c, value);
		}

		internal List<GameObject> ActiveSubtree()
		{
			List<GameObject> list = new List<GameObject>();
			Collect(m_transform, list);
			return list;
		}

		static void Collect(Transform t, List<GameObject> list)
		{
			if (t.m_gameObject.activeInHierarchy) list.Add(t.m_gameObject);
			foreach (Transform c in t.m_children) Collect(c, list);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			if (c is Transform) return m_transform;
			m_components.Add(c);
			if (!m_isAsset && activeInHierarchy) Player.Awaken(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className) { return AddComponent(Player.FindType(className)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(string type)
		{
			foreach (Component c in m_components)
				if (c.GetType().Name == type && !c.m_destroyed) return c;
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			return m_components.FindAll(c => type.IsInstanceOfType(c) && !c.m_destroyed).ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public Component GetComponentInChildren(Type type)
		{
			foreach (Component c in GetComponentsInChildren(type, false)) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			CollectComponents(m_transform, type, includeInactive, list);
			return list.ToArray();
		}

		static void CollectComponents(Transform t, Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !t.m_gameObject.activeInHierarchy) return;
			foreach (Component c in t.m_gameObject.m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed) list.Add(c);
			foreach (Transform child in t.m_children) CollectComponents(child, type, includeInactive, list);
		}

		/// <summary>Calls the method of that name, public or not, on every script of the object.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Component c in m_components.ToArray())
				{
					if (!(c is MonoBehaviour) || c.m_destroyed) continue;
					if (Player.Call(c, methodName, value)) received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		/// <summary>An active object by name, or by a path of names from a root ("a/b", "/a/b").</summary>
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int cut = path.IndexOf('/');
				string rootName = cut < 0 ? path : path.Substring(0, cut);
				foreach (GameObject go in Player.s_objects.ToArray())
				{
					if (go.m_destroyed || go.m_transform.m_parent != null || go.name != rootName) continue;
					Transform t = cut < 0 ? go.m_transform : go.m_transform.Find(path.Substring(cut + 1));
					if (t != null && t.m_gameObject.activeInHierarchy) return t.m_gameObject;
				}
				return null;
			}
			foreach (GameObject go in Player.s_objects)
				if (!go.m_destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// A tag no object carries gives an empty array here, and FindWithTag gives null, whether
		/// the tag is defined or not, unlike Unity, which throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Player.s_objects.FindAll(go => !go.m_destroyed && go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}
}

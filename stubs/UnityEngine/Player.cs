// A plain stand-in for the Unity engine, written from this project's calls.
// Player is not Unity's: it is the small API through which a host (the example, the tests) plays
// the engine's part: register scene builders, load a scene, run frames on the simulated clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each Frame advances the clocks by exactly FrameTime and runs Start, Update, Invoke timers,
	/// coroutines, trigger contacts, end-of-frame coroutines, destroys and level loads in that
	/// order, whereas Unity measures real frame durations and sends physics messages such as
	/// OnTriggerEnter before Update.
	/// </summary>
	public static class Player
	{
		internal class Timer
		{
			public float at;
			public MonoBehaviour owner;
			public string methodName;
			public Action action;
		}

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static readonly List<Object> s_destroyQueue = new List<Object>();
		internal static readonly List<Timer> s_timers = new List<Timer>();
		internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
		static readonly HashSet<long> s_contacts = new HashSet<long>();
		static string s_persistentDataPath;
		static bool s_assembliesLoaded;

		/// <summary>Length of one frame in real seconds.</summary>
		public static float FrameTime = 1f / 30f;
		/// <summary>Every line logged through Debug.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Exceptions thrown by scripts; as in Unity they are logged and the frame goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		/// <summary>When set, Debug does not write to the console.</summary>
		public static bool Quiet;
		public static bool IsDebugBuild;
		public static bool InternetReachable = true;
		public static int Vibrations;
		public static event Action OnReset;

		public static int TouchCount { get { return Input.s_touchCount; } set { Input.s_touchCount = value; } }
		/// <summary>Keys and mouse buttons set here count for the next frame only.</summary>
		public static void KeyDown(KeyCode key) { Input.s_keysDown.Add(key); }
		public static void MouseUp(int button) { Input.s_mouseUp.Add(button); }

		/// <summary>Where save files go; a fresh temporary folder after each Reset unless set.</summary>
		public static string PersistentDataPath
		{
			get
			{
				// Unity's Application.persistentDataPath stays the same from one run of an
				// application to the next, unlike this new temporary folder.
				if (s_persistentDataPath == null)
					s_persistentDataPath = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(s_persistentDataPath);
				return s_persistentDataPath;
			}
			set { s_persistentDataPath = value; }
		}

		/// <summary>Drops every object, the clock, the scenes, input and logs.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_objects)
			{
				go.m_destroyed = true;
				foreach (Component c in go.m_components) c.m_destroyed = true;
			}
			foreach (Object o in Resources.s_cache.Values)
			{
				o.m_destroyed = true;
				if (o is GameObject go) foreach (Component c in go.GetComponentsInChildren(typeof(Component), true)) { c.m_destroyed = true; c.m_gameObject.m_destroyed = true; }
			}
			Resources.s_cache.Clear();
			s_objects.Clear(); s_destroyQueue.Clear(); s_timers.Clear(); s_coroutines.Clear(); s_contacts.Clear();
			s_scenes.Clear();
			Application.s_loadedLevelName = ""; Application.s_pendingLevel = null;
			Application.s_pendingAdditive.Clear(); Application.s_openedUrls.Clear();
			Input.s_touchCount = 0; Input.s_keysDown.Clear(); Input.s_mouseUp.Clear();
			Log.Clear(); Errors.Clear();
			Time.s_time = 0; Time.s_deltaTime = 0; Time.s_realtime = 0; Time.s_frameCount = 0; Time.timeScale = 1f;
			// Reseeding with 0 makes every run after Reset draw the same numbers, while Unity
			// seeds its generator differently at each start.
			Random.s_random = new System.Random(0);
			s_persistentDataPath = null;
			IsDebugBuild = false; InternetReachable = true; Vibrations = 0;
			if (OnReset != null) OnReset();
		}

		public static void RegisterScene(string name, Action build) { s_scenes[name] = build; }

		/// <summary>The game stops: OnApplicationQuit on every script, as the engine sends it.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.m_awoken && !mb.m_destroyed) Call(mb, "OnApplicationQuit", null);
		}

		/// <summary>Application.LoadLevel, then the frame that loads it.</summary>
		public static void LoadScene(string name)
		{
			Application.LoadLevel(name);
			Frame();
		}

		/// <summary>The URLs passed to Application.OpenURL.</summary>
		public static IList<string> OpenedUrls { get { return Application.s_openedUrls; } }

		/// <summary>A Resources prefab, instantiated as a scene root.</summary>
		public static GameObject Instantiate(string resourcesPath)
		{
			GameObject template = Resources.Load(resourcesPath, typeof(GameObject)) as GameObject;
			if (template == null) throw new FileNotFoundException("No prefab Resources/" + resourcesPath);
			return (GameObject)Object.Instantiate(template);
		}

		/// <summary>A prefab file anywhere, instantiated as a scene object under its own name.</summary>
		public static GameObject InstantiateFile(string path)
		{
			GameObject template = Prefab.Load(path);
			GameObject go = (GameObject)Object.Instantiate(template);
			go.name = template.name;
			return go;
		}

		/// <summary>Runs frames until that much real (simulated) time has passed.</summary>
		public static void Run(float seconds)
		{
			float end = Time.s_realtime + seconds - FrameTime / 2f;
			while (Time.s_realtime < end) Frame();
		}

		/// <summary>Runs frames until the condition holds; false if it did not within maxSeconds.</summary>
		public static bool RunUntil(Func<bool> condition, float maxSeconds)
		{
			float end = Time.s_realtime + maxSeconds;
			while (!condition())
			{
				if (Time.s_realtime >= end) return false;
				Frame();
			}
			return true;
		}

		/// <summary>One frame: Start, Update, Invoke timers, coroutines, triggers, end of frame, destroys, level loads.</summary>
		public static void Frame()
		{
			Time.s_frameCount++;
			Time.s_deltaTime = FrameTime * Time.timeScale;
			Time.s_time += Time.s_deltaTime;
			Time.s_realtime += FrameTime;

			RunStarts();
			// Update is the only per-frame message sent here: no FixedUpdate or LateUpdate is
			// called, though Unity calls both.
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.m_started && Runs(mb)) Call(mb, "Update", null);
			RunTimers();
			StepCoroutines(false);
			RunTriggers();
			StepCoroutines(true);
			ProcessDestroy();
			ProcessLevelLoads();
			Input.s_keysDown.Clear();
			Input.s_mouseUp.Clear();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_objects.ToArray())
				foreach (Component c in go.m_components)
					if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.m_destroyed && mb.enabled && mb.m_awoken && mb.m_gameObject.activeInHierarchy;
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (mb.m_started || !Runs(mb)) continue;
					mb.m_started = true;
					any = true;
					if (Invoke(mb, "Start", null) is IEnumerator routine) StartCoroutine(mb, routine, "Start");
				}
				if (!any) return;
			}
		}

		static void RunTimers()
		{
			List<Timer> due = s_timers.FindAll(t => t.at <= Time.s_time);
			s_timers.RemoveAll(t => t.at <= Time.s_time);
			due.Sort((a, b) => a.at.CompareTo(b.at));
			foreach (Timer t in due)
				if (t.owner == null || !t.owner.m_destroyed) t.action();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine { owner = owner, methodName = methodName };
			co.stack.Push(routine);
			s_coroutines.Add(co);
			Step(co);
			return co;
		}

		static void StepCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (co.done || co.stepFrame == Time.s_frameCount) continue;
				if (co.owner.m_destroyed) { co.done = true; continue; }
				object wait = co.waitFor;
				bool ready;
				if (wait is WaitForEndOfFrame) ready = endOfFrame;
				else if (wait is Coroutine child) ready = child.done;
				else if (wait is WWW www) ready = www.isDone;
				else if (wait is AsyncOperation op) ready = op.isDone;
				else if (wait is WaitForSeconds) ready = !endOfFrame && Time.s_time >= co.resumeAt;
				else ready = !endOfFrame;
				if (ready) Step(co);
			}
			s_coroutines.RemoveAll(c => c.done);
		}

		static void Step(Coroutine co)
		{
			co.stepFrame = Time.s_frameCount;
			while (true)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); co.done = true; return; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested && !(current is Coroutine)) { co.stack.Push(nested); continue; }
				co.waitFor = current;
				if (current is WaitForSeconds w) co.resumeAt = Time.s_time + w.m_seconds;
				return;
			}
		}

		static void RunTriggers()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_components)
					// A contact waits for the scripts of both objects to have started, as in Unity.
					if (c is Collider col && col.enabled && !col.m_destroyed && !NotStarted(col)) colliders.Add(col);
			}
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.m_gameObject == b.m_gameObject || !a.Overlaps(b)) continue;
					int ia = a.GetInstanceID(), ib = b.GetInstanceID();
					long key = ((long)Math.Min(ia, ib) << 32) | (uint)Math.Max(ia, ib);
					now.Add(key);
					if (s_contacts.Contains(key)) continue;
					// Only OnTriggerEnter is sent, once when a pair starts to overlap; unlike
					// Unity, no OnTriggerStay follows while the pair overlaps, and no
					// OnTriggerExit when it separates.
					SendTrigger(a, b);
					SendTrigger(b, a);
				}
			}
			s_contacts.Clear();
			s_contacts.UnionWith(now);
		}

		static bool NotStarted(Collider c)
		{
			foreach (Component mb in c.m_gameObject.m_components)
				if (mb is MonoBehaviour script && !script.m_started && Runs(script)) return true;
			return false;
		}

		static void SendTrigger(Collider self, Collider other)
		{
			if (self.m_destroyed || other.m_destroyed) return;
			foreach (Component c in self.m_gameObject.m_components.ToArray())
				if (c is MonoBehaviour mb && mb.m_awoken && !mb.m_destroyed) Call(mb, "OnTriggerEnter", other);
		}

		static void ProcessDestroy()
		{
			while (s_destroyQueue.Count > 0)
			{
				Object[] batch = s_destroyQueue.ToArray();
				s_destroyQueue.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.m_destroyed) return;
			if (o is GameObject go) { DestroyTree(go); return; }
			if (o is Component c)
			{
				// Destroying a Transform here destroys its whole object tree, whereas Unity
				// refuses to destroy a Transform and logs an error.
				if (c is Transform) { DestroyTree(c.m_gameObject); return; }
				DestroyComponent(c);
				c.m_gameObject.m_components.Remove(c);
				return;
			}
			o.m_destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			// Unity sends OnDisable before OnDestroy to an enabled script on an active object;
			// here only OnDestroy is called.
			if (c is MonoBehaviour mb && mb.m_awoken) Call(mb, "OnDestroy", null);
			c.m_destroyed = true;
			if (c is MonoBehaviour owner)
			{
				s_timers.RemoveAll(t => t.owner == owner);
				foreach (Coroutine co in s_coroutines) if (co.owner == owner) co.done = true;
			}
		}

		static void DestroyTree(GameObject go)
		{
			if (go.m_destroyed) return;
			foreach (Component c in go.m_components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
			foreach (Transform child in go.m_transform.m_children.ToArray()) DestroyTree(child.m_gameObject);
			go.m_transform.m_destroyed = true;
			go.m_destroyed = true;
			if (go.m_transform.m_parent != null) go.m_transform.m_parent.m_children.Remove(go.m_transform);
			s_objects.Remove(go);
		}

		static void ProcessLevelLoads()
		{
			if (Application.s_pendingLevel != null)
			{
				string name = Application.s_pendingLevel;
				foreach (GameObject go in s_objects.ToArray())
					if (!go.m_destroyed && go.m_transform.m_parent == null && !go.m_keepOnLoad) DestroyTree(go);
				s_contacts.Clear();
				Application.s_loadedLevelName = name;
				Application.s_pendingLevel = null;
				Build(name);
			}
			foreach (KeyValuePair<string, AsyncOperation> additive in Application.s_pendingAdditive.ToArray())
			{
				Application.s_pendingAdditive.Remove(additive);
				Build(additive.Key);
				additive.Value.m_done = true;
			}
		}

		static void Build(string scene)
		{
			Action build;
			Debug.Log("Loading scene " + scene);
			// A scene name with no registered builder only logs and builds nothing, whereas Unity
			// reports an error for a scene that is not in the build.
			if (s_scenes.TryGetValue(scene, out build)) build();
		}

		/// <summary>Awake on the scripts of objects that became active; coroutines stop on those that did not stay active.</summary>
		internal static void ActivationChanged(List<GameObject> before, List<GameObject> after)
		{
			foreach (GameObject go in after)
				if (!go.m_isAsset && !before.Contains(go))
					foreach (Component c in go.m_components.ToArray()) Awaken(c);
			foreach (GameObject go in before)
				if (!after.Contains(go))
					foreach (Coroutine co in s_coroutines)
						if (co.owner.m_gameObject == go) co.done = true;
		}

		internal static void Awaken(Component c)
		{
			if (c is MonoBehaviour mb && !mb.m_awoken)
			{
				mb.m_awoken = true;
				Call(mb, "Awake", null);
			}
			else if (c is AudioSource source) source.AwakeSource();
		}

		/// <summary>A type of the game, the plug-ins or the engine, by its class name.</summary>
		public static Type FindType(string name)
		{
			Type found;
			if (s_types.TryGetValue(name, out found)) return found;
			if (!s_assembliesLoaded)
			{
				s_assembliesLoaded = true;
				// The scripts' assembly, loaded as the engine loads its scripts.
				try { Assembly.Load("Game"); } catch (FileNotFoundException) { }
			}
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && t.Name == name && !t.IsNested && (t.Namespace == null || t.Namespace == "UnityEngine")) found = t;
				if (found != null) break;
			}
			s_types[name] = found;
			return found;
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (s_methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1 && !candidate.IsGenericMethod) { m = candidate; break; }
			s_methods[key] = m;
			return m;
		}

		/// <summary>Calls a method by name, public or not; false if there is none.</summary>
		internal static bool Call(Component target, string methodName, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), methodName);
			if (m == null) return false;
			Run(m, target, value);
			return true;
		}

		internal static object Invoke(Component target, string methodName, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), methodName);
			return m == null ? null : Run(m, target, value);
		}

		static object Run(MethodInfo m, Component target, object value)
		{
			try { return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}
	}
}

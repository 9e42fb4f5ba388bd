// A plain stand-in for the Unity engine, written from this project's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>The simulated clock: time and deltaTime follow timeScale, realtime does not.</summary>
	public static class Time
	{
		internal static float s_time, s_deltaTime, s_realtime;
		internal static int s_frameCount;
		public static float time { get { return s_time; } }
		public static float deltaTime { get { return s_deltaTime; } }
		public static float realtimeSinceStartup { get { return s_realtime; } }
		public static int frameCount { get { return s_frameCount; } }
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Escape, Return, Space, Menu }

	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	/// <summary>Set by the host through Player.</summary>
	public static class Input
	{
		internal static int s_touchCount;
		internal static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<int> s_mouseUp = new HashSet<int>();
		public static int touchCount { get { return s_touchCount; } }
		public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key); }
		public static bool GetMouseButtonUp(int button) { return s_mouseUp.Contains(button); }
	}

	/// <summary>Where a pointer's ray hit the collider of the control it touched (world space).</summary>
	public struct RaycastHit
	{
		public Vector3 point;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		internal static string s_loadedLevelName = "";
		internal static string s_pendingLevel;
		internal static readonly List<KeyValuePair<string, AsyncOperation>> s_pendingAdditive = new List<KeyValuePair<string, AsyncOperation>>();
		internal static readonly List<string> s_openedUrls = new List<string>();

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { s_pendingLevel = name; }

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			s_pendingAdditive.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			return op;
		}

		public static string loadedLevelName { get { return s_loadedLevelName; } }
		public static bool isLoadingLevel { get { return s_pendingLevel != null || s_pendingAdditive.Count > 0; } }
		/// <summary>The output folder, which holds Resources/ and assets/.</summary>
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string persistentDataPath { get { return Player.PersistentDataPath; } }
		public static NetworkReachability internetReachability
		{
			// Never reports ReachableViaCarrierDataNetwork: any reachable network is given as
			// local area, unlike Unity, which can report a carrier network.
			get { return Player.InternetReachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		/// <summary>
		/// Opens nothing: the URL is only recorded in s_openedUrls and logged, whereas Unity hands
		/// it to the system to open.
		/// </summary>
		public static void OpenURL(string url)
		{
			s_openedUrls.Add(url);
			Debug.Log("OpenURL: " + url);
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return Player.IsDebugBuild; } }
		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }

		static void Write(string level, object message)
		{
			string line = level + (message == null ? "Null" : message.ToString());
			Player.Log.Add(line);
			if (!Player.Quiet) Console.WriteLine(line);
		}
	}

	public static class Handheld
	{
		/// <summary>Counted in Player.Vibrations.</summary>
		public static void Vibrate() { Player.Vibrations++; }
	}

	public struct LayerMask
	{
		/// <summary>The engine's layers, then the project's own from 8 on.</summary>
		static readonly string[] s_names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "", "FixedUI" };
		public static int NameToLayer(string layerName) { return Array.IndexOf(s_names, layerName); }
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera mainCamera
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public static Camera main { get { return mainCamera; } }
	}
}

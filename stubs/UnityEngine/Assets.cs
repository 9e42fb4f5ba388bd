// A plain stand-in for the Unity engine, written from this project's calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Decodes the bytes as UTF-8 on each read.
	/// </summary>
	public class TextAsset : Object
	{
		[NonSerialized] internal byte[] m_bytes;
		public string text { get { return System.Text.Encoding.UTF8.GetString(m_bytes); } }
		public byte[] bytes { get { return m_bytes; } }
	}

	/// <summary>A silent clip; its length decides how long a source plays it.</summary>
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class Texture : Object
	{
		public int width = 1, height = 1;
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always gives a new shader with the asked name, even for a name no shader has, unlike
		/// Unity, which returns null when no shader is found.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; name = source.name; }
	}

	/// <summary>
	/// Resources/&lt;path&gt;.prefab gives a GameObject template, .txt a TextAsset, .png a Texture2D;
	/// nothing there gives null.
	/// </summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			if (path == null || path.StartsWith("/")) return null;
			string key = path + "|" + type.Name;
			Object found;
			if (s_cache.TryGetValue(key, out found) && !Object.IsNull(found)) return found;
			string file = Path.Combine(Application.dataPath, "Resources", path);
			found = null;
			// A .png gives a 1-by-1 Texture2D without reading the image, unlike Unity, which loads
			// it with its real width and height.
			if (type.IsAssignableFrom(typeof(GameObject)) && File.Exists(file + ".prefab"))
				found = Prefab.Load(file + ".prefab");
			else if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file + ".txt"))
				found = new TextAsset { name = Path.GetFileName(path), m_bytes = File.ReadAllBytes(file + ".txt") };
			else if (type.IsAssignableFrom(typeof(Texture2D)) && File.Exists(file + ".png"))
				found = new Texture2D { name = Path.GetFileName(path) };
			if (found != null) s_cache[key] = found;
			return found;
		}
	}

	/// <summary>A bundle file is plain text: one asset a line, a name and optionally a tab and its type.</summary>
	public class AssetBundle : Object
	{
		[NonSerialized] readonly Dictionary<string, string> m_assets = new Dictionary<string, string>();
		[NonSerialized] readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();

		internal static AssetBundle Parse(string name, string text)
		{
			AssetBundle bundle = new AssetBundle { name = name };
			foreach (string line in text.Split('\n'))
			{
				string[] cols = line.TrimEnd('\r').Split('\t');
				if (cols[0].Length > 0) bundle.m_assets[cols[0]] = cols.Length > 1 ? cols[1] : null;
			}
			return bundle;
		}

		public bool Contains(string name) { return name != null && m_assets.ContainsKey(name); }

		public Object Load(string name) { return Load(name, null); }

		/// <summary>A blank asset of the asked (or listed) type, named after the listed name.</summary>
		public Object Load(string name, Type type)
		{
			string listed;
			if (name == null || !m_assets.TryGetValue(name, out listed)) return null;
			if (type == null || type == typeof(Object)) type = listed == null ? typeof(Object) : Player.FindType(listed);
			Object asset;
			if (m_loaded.TryGetValue(name + "|" + type.Name, out asset)) return asset;
			asset = type == typeof(GameObject) ? new GameObject(name, true) : (Object)Activator.CreateInstance(type);
			asset.name = name;
			m_loaded[name + "|" + type.Name] = asset;
			return asset;
		}
	}

	/// <summary>
	/// Reads a local file: "jar:file://&lt;dataPath&gt;!/assets/&lt;file&gt;" or "file://&lt;path&gt;".
	/// The download is done one frame after it starts.
	/// </summary>
	public class WWW : IDisposable
	{
		readonly string m_url;
		readonly int m_startFrame;
		byte[] m_bytes;
		string m_error;
		AssetBundle m_bundle;

		public WWW(string url)
		{
			m_url = url;
			m_startFrame = Time.frameCount;
			string path = LocalPath(url);
			if (path != null && File.Exists(path)) m_bytes = File.ReadAllBytes(path);
			else m_error = "Couldn't open file " + (path ?? url);
		}

		static string LocalPath(string url)
		{
			if (url.StartsWith("jar:file://"))
			{
				string rest = url.Substring("jar:file://".Length);
				int bang = rest.IndexOf("!/", StringComparison.Ordinal);
				return bang < 0 ? rest : rest.Substring(0, bang) + "/" + rest.Substring(bang + 2);
			}
			if (url.StartsWith("file://")) return url.Substring("file://".Length);
			return null;
		}

		/// <summary>
		/// The version is ignored and nothing is cached, so each call reads the file again, unlike
		/// Unity, which keeps a downloaded bundle in its cache by version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		public string url { get { return m_url; } }
		public bool isDone { get { return Time.frameCount > m_startFrame; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? m_error : null; } }
		public byte[] bytes { get { return isDone ? m_bytes : null; } }
		public string text { get { return isDone && m_bytes != null ? System.Text.Encoding.UTF8.GetString(m_bytes) : ""; } }

		public AssetBundle assetBundle
		{
			get
			{
				if (m_bundle == null && isDone && m_bytes != null)
					m_bundle = AssetBundle.Parse(Path.GetFileNameWithoutExtension(m_url), System.Text.Encoding.UTF8.GetString(m_bytes));
				return m_bundle;
			}
		}

		public void Dispose() { }
	}

	public static class Caching
	{
		/// <summary>
		/// Always reports success and clears nothing, unlike Unity, which empties its bundle cache.
		/// </summary>
		public static bool CleanCache() { return true; }
	}
}

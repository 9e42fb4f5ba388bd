// A plain stand-in for the Unity engine, written from this project's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A plain holder: nothing is drawn.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = { new Material() };
		[NonSerialized] bool m_ownMaterial;

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { sharedMaterials = new[] { value }; }
		}

		/// <summary>The object's own copy of its first material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (!m_ownMaterial && sharedMaterial != null) { sharedMaterials = new[] { new Material(sharedMaterial) }; m_ownMaterial = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; m_ownMaterial = true; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.gray;
	}

	/// <summary>Triggers: enabled colliders of active objects that start to overlap in x and y get OnTriggerEnter.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;

		/// <summary>Half size in x and y, world space.</summary>
		internal virtual Vector2 Extents { get { return Vector2.zero; } }
		internal virtual bool Round { get { return false; } }

		internal bool Overlaps(Collider other)
		{
			Vector2 a = (Vector2)(transform.position + center), b = (Vector2)(other.transform.position + other.center);
			Vector2 ea = Extents, eb = other.Extents;
			if (Round && other.Round) return Vector2.Distance(a, b) <= ea.x + eb.x;
			if (Round || other.Round)
			{
				Vector2 c = Round ? a : b, boxCenter = Round ? b : a, half = Round ? eb : ea;
				float r = Round ? ea.x : eb.x;
				float dx = Mathf.Max(Mathf.Abs(c.x - boxCenter.x) - half.x, 0f), dy = Mathf.Max(Mathf.Abs(c.y - boxCenter.y) - half.y, 0f);
				return dx * dx + dy * dy <= r * r;
			}
			return Mathf.Abs(a.x - b.x) <= ea.x + eb.x && Mathf.Abs(a.y - b.y) <= ea.y + eb.y;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector2 Extents
		{
			get { Vector3 s = transform.lossyScale; return new Vector2(Mathf.Abs(size.x * s.x) / 2f, Mathf.Abs(size.y * s.y) / 2f); }
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override bool Round { get { return true; } }
		internal override Vector2 Extents
		{
			get { Vector3 s = transform.lossyScale; float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); return new Vector2(r, r); }
		}
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	/// <summary>Silent; records every clip it was told to play in <see cref="played"/>.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
		/// <summary>For the host: the names of the clips played, in order.</summary>
		[NonSerialized] public List<string> played = new List<string>();
		[NonSerialized] bool m_playing;
		[NonSerialized] float m_startTime;

		internal void AwakeSource() { if (playOnAwake && clip != null) Play(); }

		public bool isPlaying
		{
			get { return m_playing && clip != null && (loop || Time.time - m_startTime < clip.length); }
		}

		public void Play()
		{
			if (clip == null) return;
			m_playing = true;
			m_startTime = Time.time;
			played.Add(clip.name);
		}

		public void Stop() { m_playing = false; }

		public void Pause() { m_playing = false; }

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null) played.Add(oneShot.name);
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale) { PlayOneShot(oneShot); }
	}
}

// Plain stand-ins for the UI plug-in's sprite bases, written from this project's calls.
using UnityEngine;

/// <summary>A sprite drawn by the MeshRenderer of its object, with a colour, a size and a hidden flag.</summary>
public class SpriteRoot : MonoBehaviour
{
	public enum ANCHOR_METHOD
	{
		MIDDLE_CENTER
	}

	public Color color = new Color(1f, 1f, 1f, 1f);
	public float width;
	public float height;
	bool m_hidden;

	public Color Color
	{
		get { return color; }
		set { color = value; }
	}

	protected virtual void Awake()
	{
		if (GetComponent<MeshRenderer>() == null)
			gameObject.AddComponent<MeshRenderer>();
	}

	public void SetSize(float w, float h)
	{
		width = w;
		height = h;
	}

	public void Hide(bool tf)
	{
		m_hidden = tf;
		MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
		if (meshRenderer != null)
			meshRenderer.enabled = !tf;
	}

	public bool IsHidden()
	{
		return m_hidden;
	}
}

public class SpriteBase : SpriteRoot
{
	public delegate void AnimCompleteDelegate(SpriteBase sprite);
}

public class AutoSpriteBase : SpriteBase
{
}

public class SimpleSprite : SpriteRoot
{
}

public class CSpriteFrame
{
}

/// <summary>A named animation of a sprite: frames at fps, looping or played once.</summary>
[System.Serializable]
public class TextureAnim
{
	public string name;
	public int frames = 1;
	public float fps = 30f;
	public bool loop;

	public float Length
	{
		get { return frames / fps; }
	}
}

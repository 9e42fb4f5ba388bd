// Plain stand-ins for the sprite plug-in's sprite and sprite collection, written from this project's calls.
using UnityEngine;

/// <summary>The sprite names of a collection; a sprite id is an index into them.</summary>
[System.Serializable]
public class tk2dSpriteCollectionData
{
	public string[] spriteNames = new string[0];

	/// <summary>The id of the named sprite, or -1 when the collection has no such sprite.</summary>
	public int GetSpriteIdByName(string name)
	{
		return System.Array.IndexOf(spriteNames, name);
	}
}

public class tk2dSpriteCollection : MonoBehaviour
{
	public tk2dSpriteCollectionData spriteCollection;
}

/// <summary>A sprite of a collection, drawn by the MeshRenderer of its object (added when missing).</summary>
public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData();
	public int spriteId;
	public Color color = new Color(1f, 1f, 1f, 1f);
	public Vector3 scale = new Vector3(1f, 1f, 1f);
	/// <summary>The size of the sprite's picture at scale 1.</summary>
	public Vector2 size;

	protected virtual void Awake()
	{
		if (GetComponent<MeshRenderer>() == null)
			gameObject.AddComponent<MeshRenderer>();
	}

	public int GetSpriteIdByName(string name)
	{
		return collection.GetSpriteIdByName(name);
	}

	public void SwitchCollectionAndSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		collection = newCollection;
		spriteId = newSpriteId;
	}

	/// <summary>Local bounds, centred on the object.</summary>
	public Bounds GetBounds()
	{
		return new Bounds(Vector3.zero, new Vector3(size.x * scale.x, size.y * scale.y, 0f));
	}
}

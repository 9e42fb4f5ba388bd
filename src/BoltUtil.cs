using UnityEngine;

/// <summary>
/// Small helpers to create objects: a copy of a Resources prefab under a name (and at a position),
/// and a plain sprite showing a texture at its own size.
/// </summary>
public static class BoltUtil
{
	public static GameObject CreateGameObject(string name, string path)
	{
		GameObject obj = (GameObject)Object.Instantiate(Resources.Load(path));
		obj.name = name;
		return obj;
	}

	public static GameObject CreateGameObject(string name, string path, Vector3 position)
	{
		GameObject obj = CreateGameObject(name, path);
		obj.transform.position = position;
		return obj;
	}

	/// <summary>
	/// A new object whose SimpleSprite draws the texture at the texture's size; hidden hides it at
	/// once.
	/// </summary>
	public static SimpleSprite CretateSimpleSprite(Texture2D texture, bool hidden)
	{
		GameObject obj = new GameObject(texture.name);
		SimpleSprite sprite = obj.AddComponent<SimpleSprite>();
		obj.renderer.material.mainTexture = texture;
		sprite.SetSize(texture.width, texture.height);
		sprite.Hide(hidden);
		return sprite;
	}
}

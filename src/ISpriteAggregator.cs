using UnityEngine;

/// <summary>
/// Contract for an object whose source textures and sprite frames are gathered into a packed
/// material. Aggregate receives the path, load and GUID delegates, and GetPackedMaterial reports
/// failures through its out string.
/// </summary>
public interface ISpriteAggregator
{
    void Aggregate(PathFromGUIDDelegate guid2Path, LoadAssetDelegate load, GUIDFromPathDelegate path2Guid);
    Texture2D[] SourceTextures { get; }
    CSpriteFrame[] SpriteFrames { get; }
    Material GetPackedMaterial(out string errString);
    CSpriteFrame DefaultFrame { get; }
    void SetUVs(Rect uvs);
    GameObject gameObject { get; }
    bool DoNotTrimImages { get; }
}

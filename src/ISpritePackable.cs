using UnityEngine;

/// <summary>
/// Contract for a sprite that exposes its animation states, anchor and colour for packing.
/// </summary>
public interface ISpritePackable
{
    GameObject gameObject { get; }
    TextureAnim[] States { get; set; }
    SpriteRoot.ANCHOR_METHOD Anchor { get; }
    Color Color { get; set; }
    bool SupportsArbitraryAnimations { get; }
}

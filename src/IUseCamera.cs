using UnityEngine;

/// <summary>
/// Exposes a RenderCamera property and two SetCamera overloads, one with a Camera and one without.
/// </summary>
public interface IUseCamera
{   
    void SetCamera();
    void SetCamera( Camera c );
    Camera RenderCamera { get; set; }
}

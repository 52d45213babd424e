/*
 * Contract for objects that render through a camera, set with no argument or with a given Camera.
 */
using UnityEngine;

public interface IUseCamera
{
    void SetCamera();

    void SetCamera(Camera c);

    Camera RenderCamera { get; set; }
}

/*
 * Tint effect that blits each rendered frame through the material ImageEffectBase builds from its
 * shader.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Tint")]
[ExecuteInEditMode]
public class TintEffect : ImageEffectBase
{
	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		Graphics.Blit(source, destination, material);
	}
}

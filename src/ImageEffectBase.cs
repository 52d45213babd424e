/*
 * Base for camera image effects. It disables itself when no shader is set, creates its material
 * lazily from the shader, and destroys that material when disabled.
 */
using UnityEngine;

[AddComponentMenu("")]
[RequireComponent(typeof(Camera))]
public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	private Material m_Material;

	protected void Start()
	{
		if (shader == null)
			enabled = false;
	}

	protected Material material
	{
		get
		{
			if (m_Material == null)
				m_Material = new Material(shader);
			return m_Material;
		}
	}

	protected void OnDisable()
	{
		if (m_Material != null)
		{
			// Unity's == treats a destroyed material as null, so the material getter builds a
			// fresh one after re-enabling.
			DestroyImmediate(m_Material);
		}
	}
}

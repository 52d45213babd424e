using UnityEngine;

/// <summary>
/// Drives a child orthographic camera that renders shadows with a replacement shader.
/// </summary>
[AddComponentMenu("Rendering/Shadows/Shadow Controller")]
public class ShadowController : MonoBehaviour
{
	public Shader shader;
	public string shaderTag;
	public float softShadingFactor;
	public float aspect;

    private Transform _viewCameraTransform;
    private Transform _shadowCameraTransform;
	private Camera _shadowCamera;
    private Matrix4x4 _shadowProjectionScaledMatrix;

    private void Start()
    {
		var shadowCameraComponent = GetComponentInChildren(typeof(Camera)) as Camera;
		// A child camera is required. GetComponentInChildren also accepts a camera on this object
		// itself.
		if (shadowCameraComponent == null)
			throw new MissingComponentException("This shadow controller requires a shadow camera, but none was found.");
		_shadowCamera = shadowCameraComponent;
		
        _shadowCameraTransform = _shadowCamera.transform;
        _viewCameraTransform = Camera.main.transform;

        // Set shadow camera's constant properties
        _shadowCamera.renderingPath = RenderingPath.Forward;
        _shadowCamera.orthographic = true;
        // Reset first, so a replacement left from before does not linger.
        _shadowCamera.ResetReplacementShader();
        _shadowCamera.SetReplacementShader(shader, shaderTag);


        // Shadow projection matrix applies to the same XY space as shadow viewpoint (with no 'aspect' scale)

        Matrix4x4 r = _shadowCamera.projectionMatrix;
        // Half the inverse of the projection scale. For example, m00 = 0.1 gives xscale 5.
        float xscale = 0.5f / r.m00;
        float yscale = 0.5f / r.m11;
        // Note: yhe back-end is designed for z in [1 .. 0]
        // Note: angular pixel size is not uniform (just here for completeness)
        float zscale = 1.0f / (_shadowCamera.farClipPlane - _shadowCamera.nearClipPlane);

        _shadowProjectionScaledMatrix = new Matrix4x4();
        // Note opengl convention: the matrix is in columns
        _shadowProjectionScaledMatrix.SetColumn(0, new Vector4(xscale, 0, 0, 0.5f));
        _shadowProjectionScaledMatrix.SetColumn(1, new Vector4(0, yscale, 0, 0.5f));
        _shadowProjectionScaledMatrix.SetColumn(2, new Vector4(0, 0, zscale, 0.0f));
        _shadowProjectionScaledMatrix.SetColumn(3, new Vector4(0, 0, 0, 1));
    }
}

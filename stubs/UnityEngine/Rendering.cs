// Stand-in for the engine's rendering side: renderers, materials, shaders, textures, cameras,
// lights and Gizmos. They keep the state scripts set and read; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RenderingPath
	{
		UsePlayerSettings = -1,
		Forward = 1,
	}

	public class Shader : Object
	{
		/// <summary>
		/// Shaders compile nothing here: any name gives a shader of that name.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.m_name = name;
			return s;
		}
	}

	/// <summary>
	/// No image is ever loaded, so a texture has no size.
	/// </summary>
	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class RenderTexture : Texture
	{
	}

	/// <summary>
	/// Properties by name.
	/// </summary>
	public class Material : Object
	{
		private readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
			m_name = source.m_name;
			m_properties = new Dictionary<string, object>(source.m_properties);
		}

		public void SetVector(string propertyName, Vector4 vector) { m_properties[propertyName] = vector; }
	}

	/// <summary>
	/// Not a Behaviour, but can be switched off. material gives this renderer its own copy of the
	/// shared material, as the engine does.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		private Material m_sharedMaterial;
		private bool m_ownMaterial;

		/// <summary>
		/// As a Collider's.
		/// </summary>
		public Bounds bounds
		{
			get { return new Bounds(transform.position, Collider.Abs(transform.lossyScale)); }
		}

		public Material material
		{
			get
			{
				if (!m_ownMaterial)
				{
					m_sharedMaterial = m_sharedMaterial != null ? new Material(m_sharedMaterial) : new Material(Shader.Find("Diffuse"));
					m_ownMaterial = true;
				}
				return m_sharedMaterial;
			}
			set { m_sharedMaterial = value; m_ownMaterial = true; }
		}
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones = new Transform[0];
	}

	/// <summary>
	/// A line of two points.
	/// </summary>
	public class LineRenderer : Renderer
	{
		internal float m_startWidth, m_endWidth;
		internal Vector3[] m_positions = new Vector3[2];

		public void SetWidth(float start, float end) { m_startWidth = start; m_endWidth = end; }
		public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	/// <summary>
	/// Projects with its transform, field of view (or orthographic size) and the Screen size.
	/// Camera.main is the first enabled camera tagged "MainCamera".
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras)
					if (c.CompareTag("MainCamera"))
						return c;
				return null;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (Component c in Engine.Components)
					if (c is Camera && c.IsRunning)
						list.Add((Camera)c);
				return list.ToArray();
			}
		}

		public float pixelWidth { get { return Screen.width * rect.width; } }
		public float pixelHeight { get { return Screen.height * rect.height; } }
		public float aspect { get { return pixelHeight > 0f ? pixelWidth / pixelHeight : 1f; } }

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (!orthographic)
					return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
				float w = orthographicSize * aspect;
				return Matrix4x4.Ortho(-w, w, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
			}
		}

		/// <summary>
		/// Nothing is rendered, so no shader is replaced.
		/// </summary>
		public void SetReplacementShader(Shader shader, string replacementTag)
		{
		}

		public void ResetReplacementShader()
		{
		}

		/// <summary>
		/// Half the view's height at one unit of depth (perspective) or in world units (orthographic).
		/// </summary>
		private float HalfHeight(float depth)
		{
			return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f) * depth;
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * h * aspect, (position.y - 0.5f) * 2f * h, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3((position.x / Screen.width - rect.x) / rect.width, (position.y / Screen.height - rect.y) / rect.height, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 v = ScreenToViewportPoint(position);
			Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
			if (orthographic)
				return new Ray(near, transform.forward);
			return new Ray(transform.position, near - transform.position);
		}
	}

	public class Light : Behaviour
	{
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	/// <summary>
	/// Editor drawing; draws nothing.
	/// </summary>
	public static class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawSphere(Vector3 center, float radius) { }
	}
}

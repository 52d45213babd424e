// Stand-in for the engine's rendering side: renderers, materials, shaders, textures, cameras,
// lights, Graphics and Gizmos. They keep the state scripts set and read; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RenderingPath
	{
		UsePlayerSettings = -1,
		VertexLit = 0,
		Forward = 1,
		DeferredLighting = 2,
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

	public class Texture : Object
	{
		internal int m_width;
		internal int m_height;

		public virtual int width { get { return m_width; } set { m_width = value; } }
		public virtual int height { get { return m_height; } set { m_height = value; } }
	}

	public class Texture2D : Texture
	{
		private Color[] m_pixels;

		public Texture2D(int width, int height)
		{
			m_width = width;
			m_height = height;
			m_pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) { m_pixels[y * m_width + x] = color; }
		public Color GetPixel(int x, int y) { return m_pixels[y * m_width + x]; }
		public void Apply() { }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public int depth;

		public RenderTexture(int width, int height, int depth)
		{
			m_width = width;
			m_height = height;
			this.depth = depth;
		}
	}

	/// <summary>
	/// Properties by name; color and mainTexture are "_Color" and "_MainTex".
	/// </summary>
	public class Material : Object
	{
		private readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();
		public Shader shader;
		public int renderQueue;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			shader = source.shader;
			m_name = source.m_name;
			m_properties = new Dictionary<string, object>(source.m_properties);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public bool HasProperty(string propertyName) { return m_properties.ContainsKey(propertyName); }
		public void SetColor(string propertyName, Color color) { m_properties[propertyName] = color; }
		public Color GetColor(string propertyName) { object v; return m_properties.TryGetValue(propertyName, out v) ? (Color)v : Color.white; }
		public void SetFloat(string propertyName, float value) { m_properties[propertyName] = value; }
		public float GetFloat(string propertyName) { object v; return m_properties.TryGetValue(propertyName, out v) ? (float)v : 0f; }
		public void SetVector(string propertyName, Vector4 vector) { m_properties[propertyName] = vector; }
		public Vector4 GetVector(string propertyName) { object v; return m_properties.TryGetValue(propertyName, out v) ? (Vector4)v : Vector4.zero; }
		public void SetTexture(string propertyName, Texture texture) { m_properties[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { object v; return m_properties.TryGetValue(propertyName, out v) ? (Texture)v : null; }
	}

	/// <summary>
	/// Not a Behaviour, but can be switched off. material gives this renderer its own copy of the
	/// shared material, as the engine does.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows = true;
		public bool receiveShadows = true;
		private Material m_sharedMaterial;
		private bool m_ownMaterial;

		public Material sharedMaterial
		{
			get { return m_sharedMaterial; }
			set { m_sharedMaterial = value; m_ownMaterial = false; }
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
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get { return new Material[] { material }; }
			set { material = value.Length > 0 ? value[0] : null; }
		}

		/// <summary>
		/// A unit box at the transform, scaled by it.
		/// </summary>
		public Bounds bounds
		{
			get { Vector3 s = transform.lossyScale; return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))); }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones = new Transform[0];
		public Transform rootBone;
	}

	public class LineRenderer : Renderer
	{
		private Vector3[] m_positions = new Vector3[0];
		public bool useWorldSpace = true;
		internal float m_startWidth = 1f, m_endWidth = 1f;
		internal Color m_startColor = Color.white, m_endColor = Color.white;

		public void SetVertexCount(int count) { Array.Resize(ref m_positions, count); }
		public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }
		public void SetWidth(float start, float end) { m_startWidth = start; m_endWidth = end; }
		public void SetColors(Color start, Color end) { m_startColor = start; m_endColor = end; }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4,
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
		public float depth;
		public int cullingMask = -1;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
		public RenderTexture targetTexture;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		internal Shader m_replacementShader;
		internal string m_replacementTag;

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

		public void SetReplacementShader(Shader shader, string replacementTag)
		{
			m_replacementShader = shader;
			m_replacementTag = replacementTag;
		}

		public void ResetReplacementShader()
		{
			m_replacementShader = null;
			m_replacementTag = null;
		}

		public void Render()
		{
		}

		/// <summary>
		/// Half the view's height at one unit of depth (perspective) or in world units (orthographic).
		/// </summary>
		private float HalfHeight(float depth)
		{
			return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f) * depth;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(local.z);
			if (h == 0f)
				return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3(0.5f + local.x / (h * aspect) * 0.5f, 0.5f + local.y / h * 0.5f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * h * aspect, (position.y - 0.5f) * 2f * h, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(Screen.width * (rect.x + v.x * rect.width), Screen.height * (rect.y + v.y * rect.height), v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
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

	public enum LightType
	{
		Spot = 0,
		Directional = 1,
		Point = 2,
	}

	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public Color color = Color.white;
		public float intensity = 1f;
		public float range = 10f;
		public float spotAngle = 30f;
	}

	/// <summary>
	/// Draws nothing.
	/// </summary>
	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	/// <summary>
	/// Editor drawing; draws nothing.
	/// </summary>
	public static class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}
}

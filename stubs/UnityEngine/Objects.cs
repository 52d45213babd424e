// Stand-in for the engine's object model: Object (a destroyed one equals null), GameObject,
// Component, Behaviour, MonoBehaviour (coroutines), ScriptableObject, messages and the
// script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public class Object
	{
		private static int s_nextID;

		internal bool m_destroyed;
		internal string m_name = "";
		private int m_instanceID = ++s_nextID;

		public string name
		{
			get { Component c = this as Component; return c != null ? c.gameObject.m_name : m_name; }
			set { Component c = this as Component; if (c != null) c.gameObject.m_name = value; else m_name = value; }
		}

		public int GetInstanceID()
		{
			return m_instanceID;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.m_destroyed;
			bool bNull = (object)b == null || b.m_destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			if (other == null)
				return m_destroyed;
			Object o = other as Object;
			return (object)o != null && this == o;
		}

		public override int GetHashCode()
		{
			return m_instanceID;
		}

		/// <summary>
		/// Takes effect at the end of the frame, or after t seconds.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if ((object)obj != null)
				Engine.Destroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj);
		}

		/// <summary>
		/// Keeps the object's whole hierarchy across Application.LoadLevel.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			Component c = target as Component;
			GameObject go = c != null ? c.gameObject : target as GameObject;
			if (go != null)
				go.transform.root.gameObject.m_dontDestroyOnLoad = true;
		}

		/// <summary>
		/// Active objects only. The returned array's element type is the requested type.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			if (typeof(GameObject).IsAssignableFrom(type))
			{
				foreach (GameObject go in Engine.Objects)
					if (!go.m_destroyed && go.activeInHierarchy)
						found.Add(go);
			}
			else
			{
				foreach (Component c in Engine.Components)
					if (!c.m_destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy)
						found.Add(c);
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static Object Instantiate(Object original)
		{
			Transform t = Source(original);
			return t != null ? Clone(original, t.position, t.rotation) : Copy(original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Source(original);
			return Clone(original, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		private static Transform Source(Object original)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component c = original as Component;
			return go != null ? go.transform : c != null ? c.transform : null;
		}

		private static Object Copy(Object original)
		{
			Material material = original as Material;
			Object copy = material != null ? new Material(material) : (Object)original.MemberwiseClone();
			copy.m_instanceID = ++s_nextID;
			copy.m_name = original.m_name + "(Clone)";
			return copy;
		}

		/// <summary>
		/// Clones the GameObject's hierarchy (or the hierarchy of the component's GameObject). Fields
		/// are copied as the engine serialises them: public and [SerializeField] fields of scripts,
		/// all fields of engine components; references into the cloned hierarchy are pointed at the
		/// clones. Awake and OnEnable run once everything is copied.
		/// </summary>
		private static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			Component comp = original as Component;
			GameObject src = comp != null ? comp.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, null, map);
			root.m_name = src.m_name + "(Clone)";
			root.transform.localPosition = position;
			root.transform.localRotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			root.m_activeSelf = src.m_activeSelf;
			root.RefreshActive();
			return map[original];
		}

		private static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.m_name);
			go.m_activeSelf = parent != null && src.m_activeSelf;
			go.tag = src.tag;
			go.layer = src.layer;
			go.transform.m_parent = parent;
			if (parent != null)
				parent.m_children.Add(go.transform);
			go.transform.m_localPosition = src.transform.m_localPosition;
			go.transform.m_localRotation = src.transform.m_localRotation;
			go.transform.m_localScale = src.transform.m_localScale;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.m_components)
				if (!(c is Transform) && !c.m_destroyed)
					map[c] = go.AddComponentInternal(c.GetType());
			foreach (Transform child in src.transform.m_children.ToArray())
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				bool engine = t.Namespace == "UnityEngine";
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
						continue;
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if ((object)o != null)
				return map.TryGetValue(o, out mapped) ? mapped : o;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_dontDestroyOnLoad;
		internal bool m_isAsset;
		private readonly Transform m_transform;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, false)
		{
		}

		/// <summary>
		/// An asset (a prefab loaded from Resources) is no part of the scene: its scripts never run
		/// and only Instantiate brings copies of it into the scene.
		/// </summary>
		internal GameObject(string name, bool asset)
		{
			m_name = name;
			m_isAsset = asset;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			if (!asset)
			{
				Engine.Objects.Add(this);
				Engine.Components.Add(m_transform);
			}
		}

		public Transform transform { get { return m_transform; } }
		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy
		{
			get { return m_activeSelf && !m_isAsset && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			if (m_activeSelf == value)
				return;
			m_activeSelf = value;
			RefreshActive();
		}

		/// <summary>
		/// Runs Awake, OnEnable and OnDisable on this hierarchy's components as its activity changed.
		/// </summary>
		internal void RefreshActive()
		{
			foreach (Component c in m_components.ToArray())
				c.RefreshState();
			foreach (Transform child in m_transform.m_children.ToArray())
				child.gameObject.RefreshActive();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the components that [RequireComponent] asks for first. On an active object the new
		/// component's Awake and OnEnable run before this returns.
		/// </summary>
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (req.m_Type0 != null && !req.m_Type0.IsAbstract && GetComponent(req.m_Type0) == null)
					AddComponent(req.m_Type0);
			Component c = AddComponentInternal(componentType);
			c.RefreshState();
			return c;
		}

		internal Component AddComponentInternal(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_gameObject = this;
			m_components.Add(c);
			if (!m_isAsset)
				Engine.Components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
				if (c is T && !c.m_destroyed)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed)
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			return (T[])(object)GetComponents(typeof(T));
		}

		public Component[] GetComponents(Type type)
		{
			return Collect(type, false);
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		/// <summary>
		/// Depth first, this object included, active objects only.
		/// </summary>
		public Component GetComponentInChildren(Type type)
		{
			Component[] all = Collect(type, true);
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return (T[])(object)Collect(typeof(T), true);
		}

		private Component[] Collect(Type type, bool children)
		{
			List<Component> found = new List<Component>();
			Collect(type, children, found);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue(found[i], i);
			return result as Component[] ?? found.ToArray();
		}

		private void Collect(Type type, bool children, List<Component> found)
		{
			if (children && !activeInHierarchy)
				return;
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed)
					found.Add(c);
			if (children)
				foreach (Transform child in m_transform.m_children)
					child.gameObject.Collect(type, true, found);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		/// <summary>
		/// Calls the method on every script (MonoBehaviour) of this object; none when the object is
		/// inactive.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in m_components.ToArray())
					if (c is MonoBehaviour && !c.m_destroyed && Engine.Send(c, methodName, value, true))
						received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// SendMessage to this object and every active child below it.
		/// </summary>
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// Unity prints an error under RequireReceiver when no component in the hierarchy picks
			// the message up. This stub ignores the options argument and passes
			// DontRequireReceiver everywhere, so it never reports a missing receiver.
			SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in m_transform.m_children.ToArray())
				child.gameObject.BroadcastMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
		}

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// As in BroadcastMessage, the options argument is ignored here, unlike Unity, which
			// prints an error under RequireReceiver when no object up the chain receives the
			// message.
			for (Transform t = m_transform; t != null; t = t.parent)
				t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>
		/// By name among active objects, or by path ("a/b", "/root/child").
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in Engine.Objects)
			{
				if (go.m_destroyed || !go.activeInHierarchy || go.m_name != parts[0])
					continue;
				if (parts.Length == 1 && !name.StartsWith("/"))
					return go;
				if (go.transform.parent != null)
					continue;
				if (parts.Length == 1)
					return go;
				Transform t = go.transform.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.Objects)
				if (!go.m_destroyed && go.activeInHierarchy && go.tag == tag)
					found.Add(go);
			return found.ToArray();
		}

		internal void DestroyNow()
		{
			foreach (Transform child in m_transform.m_children.ToArray())
				child.gameObject.DestroyNow();
			for (int i = m_components.Count - 1; i >= 0; i--)
				m_components[i].DestroyNow();
			if (m_transform.m_parent != null)
				m_transform.m_parent.m_children.Remove(m_transform);
			m_destroyed = true;
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal bool m_awoken;
		internal bool m_enabledState;
		internal bool m_started;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		internal virtual bool IsEnabled { get { return true; } }

		/// <summary>
		/// Not destroyed, on an active object and enabled: the frame loop runs it.
		/// </summary>
		internal bool IsRunning
		{
			get { return !m_destroyed && m_enabledState; }
		}

		/// <summary>
		/// Called by the frame loop after the coroutines for running engine components.
		/// </summary>
		internal virtual void Tick(float deltaTime)
		{
		}

		internal void RefreshState()
		{
			if (m_destroyed || m_gameObject.m_isAsset)
				return;
			bool active = m_gameObject.activeInHierarchy;
			if (active && !m_awoken)
			{
				m_awoken = true;
				Engine.Message(this, "Awake");
				if (m_destroyed)
					return;
			}
			bool enable = active && IsEnabled;
			if (enable != m_enabledState)
			{
				m_enabledState = enable;
				Engine.Message(this, enable ? "OnEnable" : "OnDisable");
			}
		}

		internal void DestroyNow()
		{
			if (m_destroyed)
				return;
			if (m_enabledState)
			{
				m_enabledState = false;
				Engine.Message(this, "OnDisable");
			}
			if (m_awoken)
				Engine.Message(this, "OnDestroy");
			m_destroyed = true;
			m_gameObject.m_components.Remove(this);
			foreach (Coroutine co in Engine.Coroutines)
				if ((object)co.m_owner == this)
					co.m_done = true;
		}

		public bool CompareTag(string tag) { return m_gameObject.tag == tag; }
		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
		public Component GetComponentInChildren(Type type) { return m_gameObject.GetComponentInChildren(type); }

		public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_gameObject.BroadcastMessage(methodName, parameter, options); }
	}

	public class Behaviour : Component
	{
		private bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; RefreshState(); }
		}

		internal override bool IsEnabled { get { return m_enabled; } }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its first yield now; the frame loop resumes it. An inactive object
		/// cannot start one.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(this, routine);
			if (!gameObject.activeInHierarchy)
			{
				Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				co.m_done = true;
				return co;
			}
			co.m_lastFrame = Engine.FrameCount;
			co.Step();
			if (!co.m_done)
				Engine.Coroutines.Add(co);
			return co;
		}
	}

	/// <summary>
	/// A data object outside the scene.
	/// </summary>
	public class ScriptableObject : Object
	{
	}

	public class MissingComponentException : Exception
	{
		public MissingComponentException(string message) : base(message)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		/// <summary>
		/// Unity's RequireComponent also has constructors that take two and three types, filling
		/// m_Type1 and m_Type2. This stub takes only one, so AddComponent adds at most one required
		/// type per attribute.
		/// </summary>
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	/// <summary>
	/// Editor-only markers; the player ignores them.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string name) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}

// Not an engine API: the stand-in's host side, through which a program or a test plays the part
// of the engine's player (scene builders in place of scene files, and frames on demand).
using System;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>
		/// The builder creates the scene's GameObjects; Application.LoadLevel(name) runs it.
		/// Registration order gives the level indexes.
		/// </summary>
		public static void RegisterScene(string name, Action builder)
		{
			if (!Engine.Scenes.ContainsKey(name))
				Engine.SceneOrder.Add(name);
			Engine.Scenes[name] = builder;
		}

		/// <summary>
		/// What Application.LoadLevel does; called during a frame it takes effect at that frame's end.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}

		/// <summary>
		/// The OnGUI button or toggle captioned text is pressed in the next frame.
		/// </summary>
		public static void Click(string text)
		{
			GUILayout.s_click = text;
		}

		/// <summary>
		/// An asset such as a prefab file or a ScriptableObject would be: Resources.Load(path) gives it.
		/// </summary>
		public static void SetResource(string path, Object asset)
		{
			Resources.s_templates[path] = asset;
		}

		/// <summary>
		/// A GameObject outside the scene, as a prefab is: its scripts never run, Instantiate copies it.
		/// </summary>
		public static GameObject Asset(string name, Transform parent = null)
		{
			GameObject go = new GameObject(name, true);
			go.transform.parent = parent;
			return go;
		}

		/// <summary>
		/// One 1/30 s frame.
		/// </summary>
		public static void RunFrame()
		{
			Engine.RunFrame();
		}

		/// <summary>
		/// Frames until that much simulated (unscaled) time has passed.
		/// </summary>
		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Engine.Step - 1e-4);
			for (int i = 0; i < frames; i++)
				Engine.RunFrame();
		}

		/// <summary>
		/// Destroys every object (DontDestroyOnLoad ones too), forgets the scenes and sets time back
		/// to 0.
		/// </summary>
		public static void Reset()
		{
			Engine.Reset();
		}
	}
}

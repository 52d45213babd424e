// Stand-in for the engine's player services: Application, Resources and TextAsset, Time, Screen,
// PlayerPrefs, SystemInfo, Handheld, RenderSettings and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get { return Engine.LoadedLevelName; } }

		/// <summary>
		/// The folder the environment variable GAME_DATA_PATH names, else game-data under the
		/// temporary folder; created if missing.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = System.Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Path.GetTempPath(), "game-data");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}

		public static void Quit()
		{
			Console.WriteLine("application: Quit()");
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("application: OpenURL(" + url + ")");
		}
	}

	public class TextAsset : Object
	{
		internal string m_text;

		public string text { get { return m_text; } }
	}

	/// <summary>
	/// Loads from the Resources folder beside the program (the game's src/Resources copied to the
	/// output): the file in the path's folder whose name without extension is the path's last part.
	/// .xml gives a TextAsset; .prefab gives a GameObject template (an empty one, whatever the file
	/// holds) that Instantiate copies; other kinds give null.
	/// </summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
		internal static readonly Dictionary<string, Object> s_templates = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		/// <summary>
		/// The host's templates (EngineHost.SetResource) first, then the files.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object template;
			if (s_templates.TryGetValue(path, out template) && systemTypeInstance.IsInstanceOfType(template))
				return template;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			if (!Directory.Exists(dir))
				return null;
			foreach (string file in Directory.GetFiles(dir))
			{
				if (!string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase))
					continue;
				Object asset;
				if (!s_cache.TryGetValue(file, out asset))
				{
					asset = Read(file, name);
					if ((object)asset == null)
						continue;
					s_cache[file] = asset;
				}
				if (systemTypeInstance.IsInstanceOfType(asset) && !asset.m_destroyed)
					return asset;
			}
			return null;
		}

		/// <summary>
		/// Every asset of that type in the folder (and below it).
		/// </summary>
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> found = new List<Object>();
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			string dir = Path.Combine(root, path);
			if (Directory.Exists(dir))
				foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
				{
					string rel = Path.GetRelativePath(root, file);
					Object asset = Load(Path.Combine(Path.GetDirectoryName(rel), Path.GetFileNameWithoutExtension(rel)).Replace('\\', '/'), systemTypeInstance);
					if (asset != null && !found.Contains(asset))
						found.Add(asset);
				}
			return found.ToArray();
		}

		private static Object Read(string file, string name)
		{
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".xml":
					TextAsset text = new TextAsset();
					text.m_name = name;
					text.m_text = File.ReadAllText(file);
					return text;
				case ".prefab":
					return new GameObject(name, true);
				default:
					return null;
			}
		}
	}

	/// <summary>
	/// Simulated time: every frame is 1/30 s, whatever the clock says.
	/// </summary>
	public static class Time
	{
		public static float time { get { return (float)Engine.Time; } }
		public static float deltaTime { get { return Engine.Step; } }
		public static float realtimeSinceStartup { get { return (float)Engine.Time; } }
	}

	/// <summary>
	/// A landscape phone screen.
	/// </summary>
	public static class Screen
	{
		private static int s_width = 960;
		private static int s_height = 640;

		public static int width { get { return s_width; } }
		public static int height { get { return s_height; } }
	}

	/// <summary>
	/// Keys and values kept in PlayerPrefs.xml under Application.persistentDataPath; every change
	/// is written at once.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static string s_file;
		private static Dictionary<string, object> s_values = new Dictionary<string, object>();

		private static Dictionary<string, object> Values
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.xml");
				if (file != s_file)
				{
					s_file = file;
					s_values = new Dictionary<string, object>();
					if (File.Exists(file))
					{
						XmlDocument doc = new XmlDocument();
						doc.Load(file);
						foreach (XmlElement e in doc.DocumentElement.ChildNodes)
						{
							string v = e.InnerText;
							s_values[e.GetAttribute("key")] = e.Name == "int" ? (object)int.Parse(v, CultureInfo.InvariantCulture) : v;
						}
					}
				}
				return s_values;
			}
		}

		private static object Get(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) ? v : null;
		}

		private static void Set(string key, object value)
		{
			Values[key] = value;
			Save();
		}

		public static string GetString(string key, string defaultValue) { object v = Get(key); return v is string ? (string)v : defaultValue; }
		public static int GetInt(string key, int defaultValue) { object v = Get(key); return v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void Save()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("prefs");
			doc.AppendChild(root);
			foreach (KeyValuePair<string, object> pair in Values)
			{
				XmlElement e = doc.CreateElement(pair.Value is int ? "int" : "string");
				e.SetAttribute("key", pair.Key);
				e.InnerText = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				root.AppendChild(e);
			}
			doc.Save(s_file);
		}
	}

	public enum KeyCode
	{
		Escape = 27,
	}

	/// <summary>
	/// The host has no keyboard, so no key is ever down.
	/// </summary>
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// This machine's operating system stands in for the device model.
		/// </summary>
		public static string deviceModel { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
	}

	public enum FullScreenMovieControlMode
	{
		CancelOnInput = 2,
	}

	public static class Handheld
	{
		/// <summary>
		/// No picture: the movie's name is printed and the call returns as when the movie ends.
		/// </summary>
		public static bool PlayFullScreenMovie(string path)
		{
			Console.WriteLine("movie: " + path);
			return true;
		}

		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			return PlayFullScreenMovie(path);
		}
	}

	public enum iPhoneKeyboardType
	{
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	/// <summary>
	/// Log lines go to standard output, warnings and errors to standard error.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message, Object context) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message, Object context) { Console.Error.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

		/// <summary>
		/// Pauses the editor; a player ignores it.
		/// </summary>
		public static void Break() { }
	}
}

// Stand-in for the engine's player services: Application, Resources and TextAsset, Time, Screen,
// PlayerPrefs, SystemInfo, Handheld, Input, RenderSettings and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		WindowsPlayer = 2,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool runInBackground;

		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return Engine.LoadedLevelName; } }
		public static int loadedLevel { get { return Engine.LoadedLevel; } }
		public static int levelCount { get { return Engine.SceneOrder.Count; } }

		/// <summary>
		/// The desktop player of the machine this runs on.
		/// </summary>
		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
				if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}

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

		public static string temporaryCachePath { get { return persistentDataPath; } }
		public static string dataPath { get { return AppContext.BaseDirectory; } }

		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.LoadLevel(index >= 0 && index < Engine.SceneOrder.Count ? Engine.SceneOrder[index] : null);
		}

		/// <summary>
		/// The player quits: every script gets OnApplicationQuit. The host decides when to stop
		/// running frames.
		/// </summary>
		public static void Quit()
		{
			foreach (Component c in Engine.Components.ToArray())
				if (c is MonoBehaviour && c.IsRunning)
					Engine.Message(c, "OnApplicationQuit");
		}

		/// <summary>
		/// Nothing to open a browser on: the address is printed.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("open url: " + url);
		}
	}

	public class TextAsset : Object
	{
		internal string m_text;
		internal byte[] m_bytes;

		public string text { get { return m_text; } }
		public byte[] bytes { get { return m_bytes; } }
	}

	/// <summary>
	/// Loads from the Resources folder beside the program (the game's src/Resources copied to the
	/// output): the file in the path's folder whose name without extension is the path's last part.
	/// .xml, .txt, .bytes, .json and .csv give a TextAsset; .prefab gives a GameObject template (an
	/// empty one, whatever the file holds) that Instantiate copies; other kinds give null.
	/// </summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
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

		public static Object[] LoadAll(string path)
		{
			return LoadAll(path, typeof(Object));
		}

		private static Object Read(string file, string name)
		{
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".xml":
				case ".txt":
				case ".bytes":
				case ".json":
				case ".csv":
					TextAsset text = new TextAsset();
					text.m_name = name;
					text.m_bytes = File.ReadAllBytes(file);
					text.m_text = File.ReadAllText(file);
					return text;
				case ".prefab":
					return new GameObject(name, true);
				default:
					return null;
			}
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	/// <summary>
	/// Simulated time: every frame is 1/30 s; deltaTime and time are scaled by timeScale,
	/// realtimeSinceStartup is not.
	/// </summary>
	public static class Time
	{
		public static float time { get { return (float)Engine.Time; } }
		public static float deltaTime { get { return Engine.DeltaTime; } }
		public static float fixedDeltaTime { get { return Engine.Step; } }
		public static float realtimeSinceStartup { get { return (float)Engine.RealTime; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.Time - Engine.LevelLoadTime); } }
		public static int frameCount { get { return Engine.FrameCount; } }
		public static float timeScale
		{
			get { return Engine.TimeScale; }
			set { Engine.TimeScale = value; }
		}
	}

	public enum ScreenOrientation
	{
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		LandscapeRight = 4,
		AutoRotation = 5,
	}

	/// <summary>
	/// A landscape phone screen unless SetResolution changes it.
	/// </summary>
	public static class Screen
	{
		private static int s_width = 960;
		private static int s_height = 640;

		public static int width { get { return s_width; } }
		public static int height { get { return s_height; } }
		public static float dpi { get { return 326f; } }
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			s_width = width;
			s_height = height;
		}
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
							CultureInfo c = CultureInfo.InvariantCulture;
							s_values[e.GetAttribute("key")] = e.Name == "int" ? int.Parse(v, c) : e.Name == "float" ? (object)float.Parse(v, c) : v;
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

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v = Get(key); return v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v = Get(key); return v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v = Get(key); return v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		public static void Save()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("prefs");
			doc.AppendChild(root);
			foreach (KeyValuePair<string, object> pair in Values)
			{
				XmlElement e = doc.CreateElement(pair.Value is int ? "int" : pair.Value is float ? "float" : "string");
				e.SetAttribute("key", pair.Key);
				e.InnerText = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				root.AppendChild(e);
			}
			doc.Save(s_file);
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// This machine's operating system stands in for the device model.
		/// </summary>
		public static string deviceModel { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
		public static string deviceName { get { return System.Environment.MachineName; } }
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
		public static int processorCount { get { return System.Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }

		/// <summary>
		/// Stable for this machine and user.
		/// </summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] hash = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(System.Environment.MachineName + "/" + System.Environment.UserName));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
	}

	public enum FullScreenMovieControlMode
	{
		Full = 0,
		Minimal = 1,
		CancelOnInput = 2,
		Hidden = 3,
	}

	public enum FullScreenMovieScalingMode
	{
		None = 0,
		AspectFit = 1,
		AspectFill = 2,
		Fill = 3,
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

		public static bool PlayFullScreenMovie(string path, Color bgColor)
		{
			return PlayFullScreenMovie(path);
		}

		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			return PlayFullScreenMovie(path);
		}

		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			return PlayFullScreenMovie(path);
		}
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Return = 13,
		Escape = 27,
		Space = 32,
		Menu = 319,
	}

	/// <summary>
	/// No touch screen, mouse or keyboard is attached: the player's input reaches the game through
	/// the host (EZ GUI taps and Scaleform commands).
	/// </summary>
	public static class Input
	{
		public static bool multiTouchEnabled;

		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static Vector3 acceleration { get { return Vector3.zero; } }

		public static Touch GetTouch(int index)
		{
			throw new ArgumentOutOfRangeException("index", "Index out of bounds.");
		}

		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
	}

	public enum iPhoneKeyboardType
	{
		Default = 0,
		ASCIICapable = 1,
		NumbersAndPunctuation = 2,
		URL = 3,
		NumberPad = 4,
		PhonePad = 5,
		NamePhonePad = 6,
		EmailAddress = 7,
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor = Color.gray;
		public static Color ambientLight = Color.gray;
	}

	/// <summary>
	/// Log lines go to standard output, warnings and errors to standard error.
	/// </summary>
	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message, Object context) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message, Object context) { Console.Error.WriteLine(message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

		/// <summary>
		/// Pauses the editor; a player ignores it.
		/// </summary>
		public static void Break() { }
	}
}

// Stand-in for the engine's player loop: the scene's object lists, the fixed-step frame
// (Start, FixedUpdate, Update, coroutines, animation and audio, LateUpdate, OnGUI), delayed
// Destroy, level loading and the reflection that calls a script's messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal const float Step = 1f / 30f;

		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Component> Components = new List<Component>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal static readonly List<string> SceneOrder = new List<string>();
		private static readonly List<KeyValuePair<Object, double>> s_destroyQueue = new List<KeyValuePair<Object, double>>();
		private static readonly Dictionary<KeyValuePair<Type, string>, List<MethodInfo>> s_methods = new Dictionary<KeyValuePair<Type, string>, List<MethodInfo>>();

		internal static bool InFrame;
		private static bool s_loading;
		internal static string PendingLevel;
		internal static string LoadedLevelName = "";
		internal static int LoadedLevel = -1;
		internal static int FrameCount;
		internal static double Time;

		/// <summary>
		/// Methods of that name with no or one parameter, the most derived type's first.
		/// </summary>
		internal static List<MethodInfo> FindMethods(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			List<MethodInfo> list;
			if (s_methods.TryGetValue(key, out list))
				return list;
			list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
						list.Add(m);
			s_methods[key] = list;
			return list;
		}

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			Console.Error.WriteLine(e);
		}

		/// <summary>
		/// Calls the named method on the target as the engine sends a message: a method with one
		/// parameter gets the argument, one without gets none. A method returning IEnumerator on a
		/// MonoBehaviour runs as a coroutine. Returns whether a receiver was found.
		/// </summary>
		internal static bool Send(object target, string name, object arg, bool hasArg)
		{
			List<MethodInfo> methods = FindMethods(target.GetType(), name);
			MethodInfo chosen = null;
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && hasArg && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
				{
					chosen = m;
					break;
				}
				if (ps.Length == 0 && chosen == null)
					chosen = m;
			}
			if (chosen == null)
				return false;
			try
			{
				chosen.Invoke(target, chosen.GetParameters().Length == 1 ? new object[] { arg } : null);
			}
			catch (Exception e)
			{
				Report(e);
			}
			return true;
		}

		internal static void Message(object target, string name)
		{
			Send(target, name, null, false);
		}

		internal static void RunFrame()
		{
			if (InFrame)
				return;
			InFrame = true;
			FrameCount++;
			Time += Step;
			try
			{
				Phase(null);
				Phase("FixedUpdate");
				Phase("Update");
				StepCoroutines();
				foreach (Component c in Components.ToArray())
					if (c.IsRunning)
						c.Tick(Step);
				Phase("LateUpdate");
				Phase("OnGUI");
				GUILayout.EndFrame();
			}
			finally
			{
				InFrame = false;
			}
			EndOfFrame();
		}

		/// <summary>
		/// Calls the message on every running script; a script that has not started yet gets Start
		/// first. A null name runs only the pending Starts.
		/// </summary>
		private static void Phase(string name)
		{
			foreach (Component c in Components.ToArray())
			{
				if (!(c is MonoBehaviour) || !c.IsRunning)
					continue;
				if (!c.m_started)
				{
					c.m_started = true;
					Message(c, "Start");
					if (!c.IsRunning)
						continue;
				}
				if (name != null)
					Message(c, name);
			}
		}

		private static void StepCoroutines()
		{
			foreach (Coroutine co in Coroutines.ToArray())
			{
				if (co.m_done || co.m_lastFrame == FrameCount)
					continue;
				if (co.m_owner == null || !co.m_owner.gameObject.activeInHierarchy)
				{
					co.m_done = true;
					continue;
				}
				co.m_lastFrame = FrameCount;
				co.Step();
			}
			Coroutines.RemoveAll(c => c.m_done);
		}

		internal static void Destroy(Object obj, float t)
		{
			s_destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_destroyed)
				return;
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go != null)
				go.DestroyNow();
			else if (obj is Transform)
				Console.Error.WriteLine("Can't destroy Transform component of '" + c.gameObject.name + "'. Destroy the GameObject instead.");
			else if (c != null)
				c.DestroyNow();
			else
				obj.m_destroyed = true;
		}

		private static void EndOfFrame()
		{
			List<KeyValuePair<Object, double>> due = s_destroyQueue.FindAll(e => e.Value <= Time + 1e-6);
			s_destroyQueue.RemoveAll(e => e.Value <= Time + 1e-6);
			foreach (KeyValuePair<Object, double> e in due)
				DestroyNow(e.Key);
			Compact();
			if (PendingLevel != null)
			{
				string level = PendingLevel;
				PendingLevel = null;
				LoadLevel(level);
			}
		}

		private static void Compact()
		{
			Objects.RemoveAll(o => o.m_destroyed);
			Components.RemoveAll(c => c.m_destroyed);
		}

		/// <summary>
		/// During a frame, or while a scene is being built, the load waits until that ends.
		/// </summary>
		internal static void LoadLevel(string name)
		{
			if (InFrame || s_loading)
			{
				PendingLevel = name;
				return;
			}
			LoadLevelNow(name);
			while (PendingLevel != null)
			{
				string level = PendingLevel;
				PendingLevel = null;
				LoadLevelNow(level);
			}
		}

		private static void LoadLevelNow(string name)
		{
			Action builder;
			if (name == null || !Scenes.TryGetValue(name, out builder))
			{
				Console.Error.WriteLine("Level '" + name + "' couldn't be loaded because it has not been registered with EngineHost.RegisterScene.");
				return;
			}
			foreach (GameObject go in Objects.ToArray())
				if (!go.m_destroyed && go.transform.parent == null && !go.m_dontDestroyOnLoad)
					go.DestroyNow();
			Compact();
			LoadedLevelName = name;
			LoadedLevel = SceneOrder.IndexOf(name);
			s_loading = true;
			try
			{
				builder();
				foreach (Component c in Components.ToArray())
					if (c is MonoBehaviour && c.IsRunning)
						Send(c, "OnLevelWasLoaded", LoadedLevel, true);
			}
			catch (Exception e)
			{
				Report(e);
			}
			finally
			{
				s_loading = false;
			}
		}

		internal static void Reset()
		{
			InFrame = false;
			s_loading = false;
			foreach (GameObject go in Objects.ToArray())
				if (!go.m_destroyed && go.transform.parent == null)
					go.DestroyNow();
			Objects.Clear();
			Components.Clear();
			Coroutines.Clear();
			s_destroyQueue.Clear();
			Scenes.Clear();
			SceneOrder.Clear();
			PendingLevel = null;
			LoadedLevelName = "";
			LoadedLevel = -1;
			FrameCount = 0;
			Time = 0;
			Resources.s_cache.Clear();
			Resources.s_templates.Clear();
			PlayerPrefs.s_file = null;
		}
	}

	/// <summary>
	/// A running coroutine. Each step runs the routine to its next yield; WaitForSeconds waits
	/// simulated time and anything else waits one frame.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal bool m_done;
		internal int m_lastFrame;
		private readonly IEnumerator m_routine;
		private double m_waitUntil = -1;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_routine = routine;
		}

		internal void Step()
		{
			if (m_waitUntil > Engine.Time + 1e-6)
				return;
			m_waitUntil = -1;
			try
			{
				if (!(m_done = !m_routine.MoveNext()) && m_routine.Current is WaitForSeconds)
					m_waitUntil = Engine.Time + ((WaitForSeconds)m_routine.Current).m_seconds;
			}
			catch (Exception e)
			{
				Engine.Report(e);
				m_done = true;
			}
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}
}

// Stand-in for the engine's GUILayout: after each frame's OnGUI the captions print as "gui: ..."
// lines when they differ from the last frame's; EngineHost.Click presses one in the next frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class GUILayout
	{
		private static List<string> s_captions = new List<string>();
		private static List<string> s_last = new List<string>();
		internal static string s_click;

		public static void Label(string text)
		{
			s_captions.Add(text);
		}

		public static bool Button(string text)
		{
			s_captions.Add("[" + text + "]");
			return Pressed(text);
		}

		public static bool Toggle(bool value, string text)
		{
			s_captions.Add((value ? "[x] " : "[ ] ") + text);
			return Pressed(text) != value;
		}

		private static bool Pressed(string text)
		{
			if (text != s_click)
				return false;
			s_click = null;
			return true;
		}

		internal static void EndFrame()
		{
			if (!s_captions.SequenceEqual(s_last))
				foreach (string caption in s_captions)
					Console.WriteLine("gui: " + caption);
			if (s_click != null)
				Console.WriteLine("no GUI control " + s_click);
			s_click = null;
			s_last = s_captions;
			s_captions = new List<string>();
		}
	}
}

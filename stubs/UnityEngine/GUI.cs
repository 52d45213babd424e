// Stand-in for the engine's GUILayout: after each frame's OnGUI the captions print as "gui: ..."
// lines when they differ from the last frame's; EngineHost.Click presses one in the next frame.
// GUI and GUIUtility draw nothing; they keep the matrix and colour.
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

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;

		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 pivot = new Vector3(pivotPoint.x, pivotPoint.y, 0f);
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.AngleAxis(angle, Vector3.forward), Vector3.one) * Matrix4x4.TRS(Vector3.zero - pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}

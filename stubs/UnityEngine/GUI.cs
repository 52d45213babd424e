// Stand-in for the engine's immediate-mode GUI used in OnGUI: it keeps the GUI state (color,
// matrix, enabled) and draws nothing; no pointer exists, so no button is ever pressed.
namespace UnityEngine
{
	public static class GUI
	{
		public static Color color = Color.white;
		public static bool enabled = true;
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Label(Rect position, string text) { }
		public static void Box(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
		public static bool Button(Rect position, string text) { return false; }
		public static bool Toggle(Rect position, bool value, string text) { return value; }
		public static string TextField(Rect position, string text) { return text; }
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Rotates the GUI matrix by angle degrees about the screen point pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 pivot = new Vector3(pivotPoint.x, pivotPoint.y, 0f);
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0f, 0f, angle), Vector3.one) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}

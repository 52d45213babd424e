using UnityEngine;

public static class GUIUtils
{
    /// <summary>
    /// One cached texture is shared by every DrawLine call.
    /// </summary>
    private static Texture2D _coloredLineTexture;

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Color color) {
	}

    /// <summary>
    /// Overloads differ by colour or texture, and by explicit thickness.
    /// </summary>
    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Color color, int thickness) {
    }

    public static void DrawLineStretched(Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness) {
    }

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Texture2D texture) {
    }

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness) {
    }
}

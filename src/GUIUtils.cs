/*
 * Draws 2D GUI lines by rotating the GUI matrix around the start point and stretching a texture
 * along the segment. The color overloads tint a shared 1×1 texture through GUI.color. GUI.color
 * and GUI.matrix are restored afterwards, and like all GUI calls these must run inside OnGUI.
 */
using UnityEngine;

public static class GUIUtils
{
    private static Texture2D _coloredLineTexture;

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Color color) {
        DrawLine(lineStart, lineEnd, color, 1);
	}

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Color color, int thickness) {
        // Created once and reused by every colored line.
        if (_coloredLineTexture == null)
            _coloredLineTexture = new Texture2D(1, 1);
        Color saved = GUI.color;
        GUI.color = color;
        DrawLine(lineStart, lineEnd, _coloredLineTexture, thickness);
        GUI.color = saved;
    }

    public static void DrawLineStretched(Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness) {
        Vector2 d = lineEnd - lineStart;
        Matrix4x4 saved = GUI.matrix;
        // Atan2 gives the segment angle in radians, converted here to degrees; for example, (0,0)
        // to (10,10) rotates by 45.
        GUIUtility.RotateAroundPivot((float)(System.Math.Atan2(d.y, d.x) * 180.0 / System.Math.PI), lineStart);
        // The rect starts at lineStart, is as long as the segment and is shifted up by half the
        // thickness so the line centres on the segment.
        GUI.DrawTexture(new Rect(lineStart.x, lineStart.y - thickness / 2f, d.magnitude, thickness), texture);
        GUI.matrix = saved;
    }

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Texture2D texture) {
        DrawLine(lineStart, lineEnd, texture, 1);
    }

    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness) {
        DrawLineStretched(lineStart, lineEnd, texture, thickness);
    }
}

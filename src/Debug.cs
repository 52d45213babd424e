/*
 * A global-namespace Debug that code in the global namespace reaches before UnityEngine.Debug. It
 * forwards logging, line drawing and Break only when isDebugBuild is true. The flag is a plain
 * static field that starts false, so all output stays off until something sets it.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;

public static class Debug {
    public static bool isDebugBuild = false;

    public static void Log(object message) {
        if (isDebugBuild) UnityEngine.Debug.Log(message);
    }
    public static void Log(object message, UnityEngine.Object context) {
        if (isDebugBuild) UnityEngine.Debug.Log(message, context);
    }

    public static void LogError(object message) {
        if (isDebugBuild) UnityEngine.Debug.LogError(message);
    }
    public static void LogError(object message, UnityEngine.Object context) {
        if (isDebugBuild) UnityEngine.Debug.LogError(message, context);
    }

    public static void LogWarning(object message) {
        if (isDebugBuild) UnityEngine.Debug.LogWarning(message);
    }
    public static void LogWarning(object message, UnityEngine.Object context) {
        if (isDebugBuild) UnityEngine.Debug.LogWarning(message, context);
    }

    /// <summary>
    /// No duration is passed to DrawLine or DrawRay, so these lines last a single frame.
    /// </summary>
    public static void DrawLine(Vector3 start, Vector3 end, Color color) {
        if (isDebugBuild) UnityEngine.Debug.DrawLine(start, end, color);
    }

    public static void DrawRay(Vector3 start, Vector3 dir, Color color) {
        if (isDebugBuild) UnityEngine.Debug.DrawRay(start, dir, color);
    }

    /// <summary>
    /// Break pauses the editor only while the flag is on.
    /// </summary>
    public static void Break() {
        if (isDebugBuild) UnityEngine.Debug.Break();
    }
}

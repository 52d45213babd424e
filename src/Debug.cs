using System;
using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// Sits in the global namespace, so unqualified Debug calls in global-namespace files resolve here,
/// even where UnityEngine is imported.
/// </summary>
public static class Debug {
    public static bool isDebugBuild = false;

    public static void Log(object message) {
    }
    public static void Log(object message, UnityEngine.Object context) {
    }

    public static void LogError(object message) {
    }
    public static void LogError(object message, UnityEngine.Object context) {
    }

    public static void LogWarning(object message) {
    }
    public static void LogWarning(object message, UnityEngine.Object context) {
    }

    public static void DrawLine(Vector3 start, Vector3 end, Color color) {
    }

    public static void DrawRay(Vector3 start, Vector3 dir, Color color) {
    }

    public static void Break() {
    }
}

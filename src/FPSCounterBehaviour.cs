/*
 * Counts frames over real-time windows of updateInterval seconds and shows the rate in an
 * on-screen label, with the managed heap size when showMemory is set.
 */
using UnityEngine;

public class FPSCounterBehaviour : MonoBehaviour
{
    public float updateInterval = 1.0f;
    public bool showMemory = false;

    private float m_lastFPSTime = 0;
    private int m_frameCount = 0;
    private int m_fps = 0;
    private int m_curMemory = 0;

    private void Start()
    {
        m_lastFPSTime = Time.realtimeSinceStartup;
    }

    private void Update()
    {
        m_frameCount++;
        float elapsed = Time.realtimeSinceStartup - m_lastFPSTime;
        if (elapsed < updateInterval)
            return;
        // The result is truncated; for example, 45 frames over 1.02 s gives 44.
        m_fps = (int)(m_frameCount / elapsed);
        // Shifting by 20 turns bytes into whole megabytes.
        m_curMemory = (int)(System.GC.GetTotalMemory(false) >> 20);
        m_frameCount = 0;
        m_lastFPSTime += elapsed;
    }

    private void OnGUI()
    {
        GUI.Label(new Rect(10f, 10f, 200f, 20f), "FPS: " + m_fps + (showMemory ? ", memory: " + m_curMemory + " MB" : ""));
    }
}

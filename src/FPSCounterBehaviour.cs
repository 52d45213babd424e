using UnityEngine;

/// <summary>
/// Frame counter overlay, with optional memory display, drawn in OnGUI.
/// </summary>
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
    }

    private void Update()
    {
    }

    private void OnGUI()
    {
    }
}

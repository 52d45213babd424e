using UnityEngine;


public class PixelPerfectCamera : MonoBehaviour
{
    public float worldUnitsPerPixel = 1.0f;
    /// <summary>
    /// The reference screen size defaults to 960 by 640 pixels.
    /// </summary>
    public int referenceWidthPx = 960;
    public int referenceHeightPx = 640;
    public bool autoScale;

    private HUD_Placement[] m_trackedPlacements;
    private float m_referenceWUtoPX = 0;

    private void Awake()
    {        
    }

    private void UpdateTrackedPlacements()
    {
    }

    // Update is called once per frame
    private void Update()
    {        
    }

    private void OnDrawGizmos()
    {
    }
}

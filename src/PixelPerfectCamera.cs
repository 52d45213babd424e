/*
 * Sizes an orthographic camera so each screen pixel covers worldUnitsPerPixel world units,
 * optionally rescaling that factor from a reference height, and refreshes the list of
 * HUD_Placement objects every frame.
 */
using UnityEngine;


public class PixelPerfectCamera : MonoBehaviour
{
    public float worldUnitsPerPixel = 1.0f;
    public int referenceWidthPx = 960;
    public int referenceHeightPx = 640;
    public bool autoScale;

    private HUD_Placement[] m_trackedPlacements;
    private float m_referenceWUtoPX = 0;

    private void Awake()
    {        
        // The inspector value at Awake is the reference scale that autoScale works from.
        m_referenceWUtoPX = worldUnitsPerPixel;
        Update();
    }

    private void UpdateTrackedPlacements()
    {
        m_trackedPlacements = (HUD_Placement[])FindObjectsOfType(typeof(HUD_Placement));
    }

    // Update is called once per frame
    // With autoScale a world unit keeps its size against the reference height.
    private void Update()
    {        
        // Example: with reference height 640, scale 1 and a 1280 px screen, the scale becomes 0.5.
        if (autoScale)
            worldUnitsPerPixel = m_referenceWUtoPX * referenceHeightPx / Screen.height;
        // orthographicSize is half the view height in world units, so both 640 px at scale 1 and
        // 1280 px at 0.5 give 320.
        camera.orthographicSize = Screen.height * worldUnitsPerPixel / 2f;
        UpdateTrackedPlacements();
    }

    private void OnDrawGizmos()
    {
    }
}

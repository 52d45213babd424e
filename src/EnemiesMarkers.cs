using UnityEngine;

/// <summary>
/// Draws on-screen markers showing where shooting, hitting and grenade threats come from.
/// </summary>
public class EnemiesMarkers : MonoBehaviour
{
    /// <summary>
    /// One marker kind per enemy; None means that enemy gets no marker.
    /// </summary>
    private enum TextureMarker
    {
        Shoting  = 0,
        Hitting  = 1,
        Grenade  = 2,
        None     = 3,
    };

    public Texture2D shotingMarkerTexture  = null;
    public Texture2D hittingMarkerTexture  = null;
    public Texture2D grenadeMarkerTexture  = null;

    public float showShotMarkerTime = 1f;
    public float showHitMarkerTime = 1f;
    
    /// <summary>
    /// Circle radii around the screen centre on which markers are placed.
    /// </summary>
    private int shotingCircleRadius = 180;
    private int enemyCircleRadius   = 200;

    private Matrix4x4 m_backupMatrix = new Matrix4x4(); 

    /// <summary>
    /// Sizes the rect to the texture in pixels; with a null texture it logs an error and leaves the
    /// rect untouched.
    /// </summary>
    private void FillRectFromTexture( Texture2D texture, ref Rect rect )
    {
        if ( texture != null ) {
            rect.width  = texture.width;
            rect.height = texture.height;
        }
        else {
            Debug.LogError( "m_texture is null while m_texture.width is required." );
        }
    }
    private Rect m_shotingMarkerRect = new Rect();
    private Rect m_hittingMarkerRect = new Rect();
    private Rect m_grenadeMarketRect = new Rect();

    private EnemyBehaviourHuman[] m_enemies = null;
    /// <summary>
    /// Kept parallel to m_enemies and m_markerAngles, with one entry per enemy at the same index.
    /// </summary>
    private TextureMarker[] m_textureMarkers = null;

    private float[] m_markerAngles = null;
    private Transform m_cameraTransform = null;
    
    void Start()
    {
    }

    void Update()
    { 
    }

    private void EnemyDetect()
    {
    }

    void OnGUI()
    { 
    }
}

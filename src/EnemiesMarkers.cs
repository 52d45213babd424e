/*
 * Draws markers around the screen centre that point toward enemies that are throwing a grenade,
 * have just hit the player, or have just fired. Each Update finds every EnemyBehaviourHuman and
 * stores a marker kind and a bearing angle for it. OnGUI then draws the chosen texture above the
 * centre, rotated around the centre by that angle. Start sizes the marker rects from the textures
 * before any drawing.
 */
using UnityEngine;

public class EnemiesMarkers : MonoBehaviour
{
    /// <summary>
    /// The values index the texture and rect arrays built in OnGUI, so their order must match those
    /// arrays; None draws nothing.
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
    /// Pixel distance from the screen centre to the marker's centre; shot markers sit closer in
    /// than hit and grenade markers.
    /// </summary>
    private int shotingCircleRadius = 180;
    private int enemyCircleRadius   = 200;

    private Matrix4x4 m_backupMatrix = new Matrix4x4(); 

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
    private Rect m_grenadeMarkerRect = new Rect();

    private EnemyBehaviourHuman[] m_enemies = null;
    private TextureMarker[] m_textureMarkers = null;

    private float[] m_markerAngles = null;
    private Transform m_cameraTransform = null;
    
    void Start()
    {
        m_cameraTransform = Camera.main.transform;
        FillRectFromTexture(shotingMarkerTexture, ref m_shotingMarkerRect);
        FillRectFromTexture(hittingMarkerTexture, ref m_hittingMarkerRect);
        FillRectFromTexture(grenadeMarkerTexture, ref m_grenadeMarkerRect);
    }

    void Update()
    { 
        EnemyDetect();
    }

    private void EnemyDetect()
    {
        m_enemies = (EnemyBehaviourHuman[])FindObjectsOfType(typeof(EnemyBehaviourHuman));
        m_textureMarkers = new TextureMarker[m_enemies.Length];
        m_markerAngles = new float[m_enemies.Length];
        for (int i = 0; i < m_enemies.Length; i++)
        {
            EnemyBehaviourHuman enemy = m_enemies[i];
            // Priority: grenade first, then a player hit within showHitMarkerTime seconds, then a
            // shot within showShotMarkerTime seconds.
            m_textureMarkers[i] = enemy.CurrentState == EnemyBehaviourHuman.State.Grenade ? TextureMarker.Grenade
                : Time.time - enemy.LastHitTime < showHitMarkerTime ? TextureMarker.Hitting
                : Time.time - enemy.LastShotTime < showShotMarkerTime ? TextureMarker.Shoting : TextureMarker.None;
            // Bearing in degrees from the camera's forward direction, positive to the right. An
            // enemy at local (1, 0, 1) gives atan2(1, 1), which is 45.
            Vector3 local = m_cameraTransform.InverseTransformPoint(enemy.transform.position);
            m_markerAngles[i] = (float)(System.Math.Atan2(local.x, local.z) * 180.0 / System.Math.PI);
        }
    }

    void OnGUI()
    { 
        Texture2D[] textures = { shotingMarkerTexture, hittingMarkerTexture, grenadeMarkerTexture };
        Rect[] rects = { m_shotingMarkerRect, m_hittingMarkerRect, m_grenadeMarkerRect };
        Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        // Each rotation changes GUI.matrix, so the saved matrix is restored after every draw to
        // stop rotations adding up.
        m_backupMatrix = GUI.matrix;
        for (int i = 0; i < m_enemies.Length; i++)
        {
            int marker = (int)m_textureMarkers[i];
            if (marker == (int)TextureMarker.None)
                continue;
            Rect rect = rects[marker];
            // The rect is centred straight above the screen centre; rotating around the centre
            // then swings it toward the enemy.
            rect.x = centre.x - rect.width / 2f;
            rect.y = centre.y - (marker == (int)TextureMarker.Shoting ? shotingCircleRadius : enemyCircleRadius) - rect.height / 2f;
            GUIUtility.RotateAroundPivot(m_markerAngles[i], centre);
            GUI.DrawTexture(rect, textures[marker]);
            GUI.matrix = m_backupMatrix;
        }
    }
}

using UnityEngine;

/// <summary>
/// Drops supply boxes at drop points and handles their auto destruction and explosion.
/// </summary>
public class ESDManager : MonoBehaviour
{
    private const float m_fallSoundTimeOffset = 0.5f;
    /// <summary>
    /// Seconds before the powerup switches off, together with the fall sound offset above.
    /// </summary>
    private const float m_powerupOffTime      = 3.55f;

    /// <summary>
    /// Bounds in seconds between which a dropped box disappears.
    /// </summary>
    private const float m_minDisappearTime = 2f;
    private const float m_maxDisappearTime = 3f;
    
    /// <summary>
    /// Single shared instance of the manager.
    /// </summary>
    private static ESDManager m_Instance = null;

    public GameObject Box;
    public GameObject autodestroyedBox;
    public GameObject destroyedBox;

    private GameObject m_explosionBox = null;

    public float deathTime = 7f;
    public float deathTimeOffset = 5f;

    private DropPoint[] m_dropPoints = null;

    private string[] m_boxAnimationNames = null;
    private bool m_isAutoDestruct = false;

    private float m_remainTime    = 0f;

    private string m_curPowerupID = "---";

    private AudioSource m_audioSource = null;

    void Awake()
    {
        
    }

    /// <summary>
    /// Inside ESDManager this nested struct hides the top-level DropPoint component, so
    /// m_dropPoints holds these structs and not components.
    /// </summary>
    private struct DropPoint
    {
        public Transform transform;
        /// <summary>
        /// A point is free when no box currently occupies it.
        /// </summary>
        public bool      IsFree;

        public DropPoint( Transform transformPoint, bool free )
        {
            transform = transformPoint;
            IsFree    = free;
        }
    }

    private void FreeDropPoint( Vector3 position )
    {
    }

    public void DropBox()
    {
    }

    private void OnAutoDestruct( GameObject obj )
    {
    }

    private void OnExplode( GameObject obj )
    {
    }

    void Update()
    {
    }
}

/*
 * Keeps at most one supply box at a time at a random drop point, picks the powerup inside it, and
 * removes the box when it is shot or when its timer runs out. DropBox reserves a free point,
 * starts the fall animation and sound, and arms the countdown that Update checks. OnExplode and
 * the auto-destruct path both end in Replace. Replace swaps the box for debris, frees its point
 * and clears m_explosionBox, so the next DropBox call can place a new box. While a box exists,
 * DropBox returns without doing anything.
 */
using UnityEngine;

public class ESDManager : MonoBehaviour
{
    private const float m_fallSoundTimeOffset = 0.5f;
    private const float m_powerupOffTime      = 3.55f;

    private const float m_minDisappearTime = 2f;
    private const float m_maxDisappearTime = 3f;
    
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
        
        m_Instance = this;
        m_audioSource = audio;
        // The nested DropPoint struct hides the component type inside this class, so global:: is
        // needed to search the scene for the component. Each one found is wrapped with its
        // transform and starts out free.
        Object[] points = FindObjectsOfType(typeof(global::DropPoint));
        m_dropPoints = new DropPoint[points.Length];
        for (int i = 0; i < points.Length; i++)
            m_dropPoints[i] = new DropPoint(((Component)points[i]).transform, true);
        m_boxAnimationNames = new string[] { "BoxFall" };
    }

    /// <summary>
    /// Reservation record for one drop point. Because it is a struct, IsFree is changed through the
    /// array element, as in m_dropPoints[i].IsFree = true. Changing a copied element would leave
    /// the array unchanged.
    /// </summary>
    private struct DropPoint
    {
        public Transform transform;
        public bool      IsFree;

        public DropPoint( Transform transformPoint, bool free )
        {
            transform = transformPoint;
            IsFree    = free;
        }
    }

    /// <summary>
    /// Finds the point by comparing positions with Vector3 ==, which allows a tiny tolerance. Every
    /// point at that position is freed.
    /// </summary>
    private void FreeDropPoint( Vector3 position )
    {
        for (int i = 0; i < m_dropPoints.Length; i++)
            if (m_dropPoints[i].transform.position == position)
                m_dropPoints[i].IsFree = true;
    }

    public void DropBox()
    {
        // One random index is drawn per call. If that point is taken, or a box already exists,
        // nothing is dropped and no other point is tried until the next call.
        int index = Random.Range(0, m_dropPoints.Length);
        if (m_explosionBox != null || !m_dropPoints[index].IsFree)
            return;
        m_dropPoints[index].IsFree = false;
        m_explosionBox = (GameObject)Instantiate(Box);
        m_explosionBox.transform.parent = transform;
        m_explosionBox.transform.position = m_dropPoints[index].transform.position;
        m_explosionBox.animation.Play(m_boxAnimationNames[Random.Range(0, m_boxAnimationNames.Length)]);
        // Lifetime before auto-destruct. With deathTime 7 and deathTimeOffset 5 it falls between 7
        // and 12 seconds.
        m_remainTime = deathTime + Random.Range(0f, deathTimeOffset);
        m_isAutoDestruct = true;
        // Weighted pick: each item's Probability is subtracted from a uniform value in [0, 1], and
        // the first item that takes it below zero wins. Example: probabilities 0.3 and 0.7 with a
        // chance of 0.45 give 0.15 after the first item and -0.55 after the second, so the second
        // item is chosen. The ID is written before each test, so if the chance is never used up,
        // the last item stays chosen.
        float chance = Random.Range(0f, 1f);
        foreach (PowerupItem powerup in Config.Instance.Powerups.Items)
        {
            m_curPowerupID = powerup.Id;
            if ((chance -= powerup.Probability) < 0f)
                break;
        }
        m_audioSource.Play();
        Debug.Log("Supply box dropped at " + m_dropPoints[index].transform.name);
    }

    private void OnAutoDestruct( GameObject obj )
    {
        Debug.Log("Supply box auto-destructs");
        Replace(obj, autodestroyedBox);
    }

    private void OnExplode( GameObject obj )
    {
        // Looks up the powerup chosen when the box was dropped.
        PowerupItem powerup = Config.Instance.Powerups.Get(m_curPowerupID);
        Debug.Log("Supply box shot: " + powerup.Id);
        Replace(obj, destroyedBox);
        ((PlayerModelBehaviour)FindObjectOfType(typeof(PlayerModelBehaviour))).TakePowerup(powerup);
        Utils.ShowMessageAtPoint(obj.transform.position, TextManager.GetString(powerup.HudMessage), powerup.HudImage);
    }

    /// <summary>
    /// Shared end of a box's life. The debris gets a random lifetime of 2 to 3 seconds through its
    /// Autodestruct component. Clearing m_explosionBox and m_isAutoDestruct stops the Update
    /// countdown and lets DropBox place another box.
    /// </summary>
    private void Replace( GameObject box, GameObject debris )
    {
        FreeDropPoint(box.transform.position);
        GameObject rest = (GameObject)Instantiate(debris);
        rest.transform.position = box.transform.position;
        rest.GetComponent<Autodestruct>().m_time = Random.Range(m_minDisappearTime, m_maxDisappearTime);
        Destroy(box);
        m_explosionBox = null;
        m_isAutoDestruct = false;
    }

    void Update()
    {
        // The subtraction sits inside the condition, so the timer only runs down while a dropped
        // box is armed.
        if (m_isAutoDestruct && (m_remainTime -= Time.deltaTime) <= 0f)
            OnAutoDestruct(m_explosionBox);
    }
}

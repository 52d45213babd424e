/*
 * Destroys its GameObject m_delay seconds after Start; Delay only takes effect if it is set before
 * Start.
 */
using UnityEngine;


public class DelayedDestroyer : MonoBehaviour
{
    public float m_delay = 0.5f;

    private void Start()
    {
        Destroy(gameObject, m_delay);
    }

    public float Delay
    {
        set { m_delay = value; }
    }
}

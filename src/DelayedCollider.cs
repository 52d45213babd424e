/*
 * Turns on this object's collider m_enableAfter seconds after Start; the delay only matters if the
 * collider starts disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class DelayedCollider : MonoBehaviour
{
    public float m_enableAfter = 0.5f;

    private Collider m_collider = null;

    private void Start()
    {
        m_collider = collider;
        StartCoroutine(EnableColliderAfterDelay());
    }

    private IEnumerator EnableColliderAfterDelay()
    {
        yield return new WaitForSeconds(m_enableAfter);
        m_collider.enabled = true;
    }
}

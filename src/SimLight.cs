/*
 * A light marker whose range is squared once on Awake; changing m_lightDistance later does not
 * update the square.
 */
using UnityEngine;


public class SimLight : MonoBehaviour
{
    public float m_lightDistance = 50.0f;
    private float m_lightDistanceSqr = 0;

    private void Awake()
    {
        m_lightDistanceSqr = m_lightDistance * m_lightDistance;
    }
}

/*
 * Collects the transforms of this object's direct children as strike marker points on Start, and
 * hides the strike plane object until something activates it.
 */
using System.Collections.Generic;
using UnityEngine;


public class AirstrikePoints : MonoBehaviour
{
    public GameObject airstrikePlaneObject;
    public bool m_showGizmos;

    private List<Transform> m_markerPoints;

    public void Start()
    {
        m_markerPoints = new List<Transform>();
        foreach (Transform point in transform)
            m_markerPoints.Add(point);
        airstrikePlaneObject.SetActive(false);
    }

    private void OnDrawGizmos()
    {
    }
}

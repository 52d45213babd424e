/*
 * Once Init has given it a transform, writes that transform's world position into
 * _WorldLightPosition on each material in its list every frame.
 */
using UnityEngine;
using System.Collections.Generic;


public class SimLighted : MonoBehaviour
{
    private List<Material> m_materials = new List<Material>();
    private Transform m_trackedTransform = null;

    public void Init(Transform trackedTransform)
    {
        m_trackedTransform = trackedTransform;
    }

    private void Update()
    {
        if (m_trackedTransform == null)
            return;

        foreach (Material material in m_materials)
        {
            // w is 1, marking a position rather than a direction.
            material.SetVector("_WorldLightPosition", new Vector4(m_trackedTransform.position.x, m_trackedTransform.position.y, m_trackedTransform.position.z, 1.0f));
        }
    }
}

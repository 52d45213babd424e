/*
 * Collects every active SimLight in the scene once, on Awake.
 */
using UnityEngine;


public class SimLightsManager : MonoBehaviour
{
    private static SimLightsManager s_instance = null;

    private SimLight[] m_lights;

    private void Awake()
    {
        m_lights = FindObjectsOfType(typeof(SimLight)) as SimLight[];
    }
}

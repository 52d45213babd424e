/*
 * Spawns the shadow camera prefab as a child on Start, placed according to the prefab name. On
 * destroy, it releases the material instance of the first renderer under its ShadowController.
 */
using UnityEngine;


public class DynamicShadowsController : MonoBehaviour
{
    public GameObject m_shadowsCameraPrefab;

    private void Start()
    {
        GameObject shadowObject = Instantiate(m_shadowsCameraPrefab) as GameObject;
        shadowObject.transform.parent = transform;
        // A prefab named SceneShadow sits at Z 18.84 and any other at Z 245.8, both at the same
        // small height.
        shadowObject.transform.localPosition = m_shadowsCameraPrefab.name == "SceneShadow" ? new Vector3(0.0f, 0.234f, 18.84f) : new Vector3(0.0f, 0.234f, 245.8f);
    }

    private void OnDestroy()
    {
        ShadowController shadowController = (ShadowController)GetComponentInChildren(typeof(ShadowController));
        // Gone already when a level unloads.
        if (shadowController == null)
            return;
        Renderer shadowRenderer = (Renderer)shadowController.gameObject.GetComponentInChildren(typeof(Renderer));
        Destroy(shadowRenderer.material);
    }
}

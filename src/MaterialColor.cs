using UnityEngine;

public class MaterialColor : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // The colour is applied once here. Call again to reapply it.
        AssignColorToRendererMaterial();
    }

    public void AssignColorToRendererMaterial()
    {
    }
}

/*
 * Applies m_color to the renderer's material on Start; call the method again after changing the
 * color.
 */
using UnityEngine;

public class MaterialColor : MonoBehaviour
{
    public Color m_color = Color.white;


    // Use this for initialization
    void Start()
    {
        AssignColorToRendererMaterial();
    }

    public void AssignColorToRendererMaterial()
    {
        renderer.material.color = m_color;
    }
}

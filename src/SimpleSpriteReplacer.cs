/*
 * On Start, loads a Texture2D from Resources by the path given through imageAsset and puts it on
 * the renderer's material, so the path must be set before Start.
 */
using UnityEngine;


public class SimpleSpriteReplacer : MonoBehaviour
{
    private string m_imageAsset;

    public string imageAsset
    {
        set { m_imageAsset = value; }
    }

    // Use this for initialization
    void Awake()
    {
    }

    void Start()
    {
        renderer.material.mainTexture = Resources.Load(m_imageAsset, typeof(Texture2D)) as Texture2D;
    }
}

/*
 * Loads every Texture2D under the Resources folder "Textures" and logs a running total, which
 * grows with each call.
 */
using UnityEngine;


public class TexturesPreloader
{
    private static int _preloadedTexturesCount = 0;

    public static void PreloadTextures()
    {
        _preloadedTexturesCount += Resources.LoadAll("Textures", typeof(Texture2D)).Length;
        Debug.Log("TexturesPreloader: " + _preloadedTexturesCount + " textures preloaded");
    }
}

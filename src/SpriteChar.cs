/*
 * Glyph data: an id, a UV rect, offsets, an advance and two char-keyed kerning tables.
 */
using System.Collections.Generic;
using UnityEngine;

public struct SpriteChar
{
    public int id;
    public Rect UVs;
    public float xOffset;
    public float yOffset;
    public float xAdvance;
    public Dictionary<char, float> kernings;
    public Dictionary<char, float> origKernings;
}

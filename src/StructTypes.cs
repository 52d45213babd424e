using UnityEngine;

/// <summary>
/// A value type, so Copy and Reuse receive their source as a copy.
/// </summary>
public struct POINTER_INFO {
    public void Copy(POINTER_INFO ptr)
    {
    }
    public void Reuse(POINTER_INFO ptr)
    {
    }
    public void Reset(int actID)
    {
    }
}

[System.Serializable]
public struct SPRITE_FRAME
{
    public SPRITE_FRAME(float dummy) {
    }
    public void Copy(CSpriteFrame f)
    {
        
    }
}

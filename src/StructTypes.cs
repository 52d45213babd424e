using UnityEngine;

/// <summary>
/// A value type, so Copy and Reuse receive their source as a copy.
/// </summary>
public struct POINTER_INFO {
    /// <summary>
    /// EZ GUI's pointer events; NO_CHANGE is 0, the value of a fresh POINTER_INFO.
    /// </summary>
    public enum INPUT_EVENT
    {
        NO_CHANGE,
        TAP
    }

    public INPUT_EVENT evt;
    public int actionID;

    public void Copy(POINTER_INFO ptr)
    {
        this = ptr;
    }
    /// <summary>
    /// Takes ptr's event and keeps this pointer's action.
    /// </summary>
    public void Reuse(POINTER_INFO ptr)
    {
        evt = ptr.evt;
    }
    public void Reset(int actID)
    {
        this = new POINTER_INFO();
        actionID = actID;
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

using UnityEngine;
using System.Xml;

public interface IColliderEventTarget
{
    void OnCollide(GameObject source, Collision collision);
}

/// <summary>
/// Common EZ GUI control surface. Copy with ControlCopyFlags copies only the selected aspects.
/// </summary>
public interface IControl
{    
    string Text
    {
        get;
        set;
    }
        
    bool IncludeTextInAutoCollider
    {
        get;
        set;
    }

    void UpdateCollider();
    void Copy(IControl c);
    /// <summary>
    /// Pass ControlCopyFlags.All to copy everything.
    /// </summary>
    void Copy(IControl c, ControlCopyFlags flags);    
    int DrawPreStateSelectGUI(int selState,bool inspector);
    int DrawPostStateSelectGUI(int selState);
    void DrawPreTransitionUI(int selState, IGUIScriptSelector gui);
    string[] EnumStateElements();
    EZTransitionList GetTransitions(int index);
    EZTransitionList[] Transitions
    {
        get;
        set;
    }
    object Data
    {
        get;
        set;
    }
}

/// <summary>
/// Intrusive link, where items hold their own prev and next.
/// </summary>
public interface IEZLinkedListItem<T>
{
    T prev
    {
        get;
        set;
    }
    T next
    {
        get;
        set;
    }
}

/// <summary>
/// Receives hits and reports remaining health as a percentage.
/// </summary>
public interface IEnemyTarget
{
    void OnHit(HitParametersObject hitParams);
    float GetHealthPercentage();
}

public interface IGUIScriptSelector
{
    MonoBehaviour DrawScriptSelection(MonoBehaviour script,ref string method);
}

public interface IKeyFocusable
{
    void LostFocus();
    /// <summary>
    /// insertPt is passed by ref so the caret position can be moved.
    /// </summary>
    string SetInputText(string inputText,ref int insertPt);
    /// <summary>
    /// KEYBOARD_INFO is passed by ref and may be updated.
    /// </summary>
    string GetInputText(ref KEYBOARD_INFO info);
    void Commit();
    void SetCommitDelegate(EZKeyboardCommitDelegate del);
    
    string Content
    {
        get;
    }
}

public interface IRadioButton
{
    bool Value
    {
        set;
        get;
    }
    string name
    {
        get;
        set;
    }
}

/// <summary>
/// Writes the collection into the given XML node.
/// </summary>
public interface ISaveableCollection
{
    void Save(XmlNode xml);
}

public interface ISpriteAggregator
{       
    // we need to know the path to the file given the guid at some point
	void Aggregate(PathFromGUIDDelegate guid2Path,LoadAssetDelegate load,GUIDFromPathDelegate path2Guid);

    Texture2D[] SourceTextures
    {
        get;
    }

    CSpriteFrame[] SpriteFrames
    {
        get;
    }
}

public interface ISpriteMesh
{    
    SpriteRoot sprite
    {
        get;
        set;
    }
    
    Texture texture
    {
        get;
    }

    Material material
    {
        get;
    }

    void Init();
    void UpdateVerts();
    void UpdateUVs();
    void Hide( bool tf );
    bool IsHidden();
}

/// <summary>
/// Controls implementing this interface are consumed by (semi-)containers and can only exist
/// within items implemented the same.  Popup lists are a good example where we dont want these
/// children to be clickable or really do anything other than be managed by the container they
/// are attached to
/// </summary>
public interface IUIContainer : IUIObject
{
    /// <summary>
    /// Children are contained controls. Subjects are managed separately through their own add and
    /// remove pair.
    /// </summary>
    void AddChild( GameObject go );
    void RemoveChild( GameObject go );
    void AddSubject( GameObject go );
    void RemoveSubject( GameObject go );
}

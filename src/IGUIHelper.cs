using System;

/// <summary>
/// This interface provides means to draw controls in the inspector.  If
/// this interface is not present on the object then NGUI's default OnGUI
/// is called 
/// </summary>
public interface IGUIHelper
{
    /// <summary>
    /// Each field method returns the edited value, which the caller must assign back.
    /// </summary>
    System.Enum EnumField(string label, System.Enum selected);    
    float FloatField(string label, float val);
    string TextField(string label, string val);        
    UnityEngine.Object ObjectField(string label, System.Type type, UnityEngine.Object obj);
}

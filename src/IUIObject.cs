/*
 * Contract for a UI control that can be enabled, placed in a container, report focus and notify
 * value-change delegates, while exposing its Unity GameObject and Transform.
 */
using UnityEngine;

public interface IUIObject
{
    bool controlIsEnabled { get; set; }

    bool DetargetOnDisable { get; set; }

    IUIContainer Container { get; set; }

    GameObject gameObject { get; }

    Transform transform { get; }

    bool RequestContainership(IUIContainer cont);

    bool GotFocus();

    void SetValueChangedDelegate(EZValueChangedDelegate del);

    void AddValueChangedDelegate(EZValueChangedDelegate del);

    void RemoveValueChangedDelegate(EZValueChangedDelegate del);
}

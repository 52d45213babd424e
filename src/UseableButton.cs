using System.Collections;
using UnityEngine;


/// <summary>
/// Needs a UIButton on the same object. Subclasses override UseItem and Update.
/// </summary>
[RequireComponent(typeof(UIButton))]
public class UseableButton : MonoBehaviour
{
    private UIButton m_button;
    private SpriteText m_value;
    private int m_quantity;

    public UseableItem item;
    public int Group;
    public bool m_autoPurchasable;

    /// <summary>
    /// Static, so it is shared by every button.
    /// </summary>
    private static ArrayList AvailableGroups = null;

    /// <summary>
    /// The new modifier hides Behaviour.enabled, so a call made through a Behaviour reference skips
    /// this setter.
    /// </summary>
    public new bool enabled
    {
        set
        {
        }
    }

    private void Awake()
    {
    }

    private void Button_InputDelegate(ref POINTER_INFO ptr)
    {
    }

    protected void SetGroupAvailable(bool available)
    {
    }

    public virtual void UseItem()
    {
    }

    public virtual void Update()
    {
    }

    private void SetControlState(bool state)
    {
    }

    protected void LogCustomEvent()
    {
    }
}

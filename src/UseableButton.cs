/*
 * A base for HUD buttons that spend one inventory item when tapped. Buttons share a static set of
 * available group numbers, and using an item can lock its group. Update shows the item count and
 * enables the button only while its group is available and the item is in stock or can be bought.
 * On a tap with no stock, an auto-purchasable item that the store allows in gameplay is bought
 * first.
 */
using System.Collections;
using UnityEngine;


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
    /// Static, so it outlives scenes and is shared by every button; a group is available while its
    /// number is in the list.
    /// </summary>
    private static ArrayList AvailableGroups = null;

    /// <summary>
    /// Hides MonoBehaviour.enabled for calls made through a UseableButton reference; the control
    /// state set here can be replaced by Update on the next frame.
    /// </summary>
    public new bool enabled
    {
        set
        {
            base.enabled = value;
            SetControlState(value);
        }
    }

    private void Awake()
    {
        m_button = GetComponent<UIButton>();
        m_value = gameObject.GetComponentInChildren<SpriteText>();
        m_button.AddInputDelegate(Button_InputDelegate);
        if (AvailableGroups == null)
            AvailableGroups = new ArrayList();
        SetGroupAvailable(true);
    }

    private void Button_InputDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
            return;
        Inventory inventory = SaveManager.Instance.inventory;
        StoreItem storeItem = Config.Instance.Store.Get(item.Id);
        // The quantity is checked again afterwards, so the item is used only if the purchase
        // actually added stock.
        if (inventory.GetItemQuantity(item.Id) <= 0 && m_autoPurchasable && storeItem != null && storeItem.GameplayAvailable)
            inventory.BuyStoreItemFromGameplay(storeItem);
        if (inventory.GetItemQuantity(item.Id) > 0)
            UseItem();
    }

    protected void SetGroupAvailable(bool available)
    {
        // Removing before adding keeps at most one entry per group, so one SetGroupAvailable(true)
        // undoes any number of locks.
        AvailableGroups.Remove(Group);
        if (available)
            AvailableGroups.Add(Group);
    }

    public virtual void UseItem()
    {
        SaveManager.Instance.inventory.AddItem(item.Id, -1);
        LogCustomEvent();
    }

    public virtual void Update()
    {
        m_quantity = SaveManager.Instance.inventory.GetItemQuantity(item.Id);
        m_value.Text = m_quantity.ToString();
        SetControlState(AvailableGroups.Contains(Group) && (m_quantity > 0 || m_autoPurchasable));
    }

    private void SetControlState(bool state)
    {
        m_button.controlIsEnabled = state;
    }

    protected void LogCustomEvent()
    {
        FlurryAnalytics.logEvent("item_used", item.Id);
    }
}

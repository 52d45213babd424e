using UnityEngine;


/// <summary>
/// Item data for a usable item: asset file name and HUD slot.
/// </summary>
public class UseableItem : Item
{
    private string m_assetFilename;
    private int m_hud_slot;
}

/*
 * A usable item entry read from XML: an asset file name and a HUD slot, defaulting to empty and 0
 * when missing.
 */
using System.Xml;
using UnityEngine;


public class UseableItem : Item
{
    private string m_assetFilename;
    private int m_hud_slot;

    public override void FromNode(XmlNode node)
    {
        base.FromNode(node);
        m_assetFilename = ReadString(node, "assetFilename", "");
        m_hud_slot = ReadInt(node, "hud_slot", 0);
    }

    public string AssetFilename { get { return m_assetFilename; } }
    public int HudSlot { get { return m_hud_slot; } }
}

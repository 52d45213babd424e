/*
 * A weapon configuration entry read from XML: asset, HUD image and recommendation attributes, a
 * list of part ids, and the attribute set of the parameters child.
 */
using System.Xml;
using System.Collections.Generic;
using UnityEngine;


public class CfgWeaponItem : Item
{
    /// <summary>
    /// Created once per item; FromNode appends to it, so loading the same item twice accumulates
    /// parts.
    /// </summary>
    private List<string> m_parts = new List<string>();
    private string m_assetFilename;
    private string m_hud_image;
    private string m_recommend_tier;
    private string m_recommend_type;
    private string m_hud_fire_button_image;
    private XmlAttributeCollection m_parameters;

    /// <summary>
    /// Part ids come from the part children; the raw parameters are the attributes of the
    /// parameters child (null when there is none).
    /// </summary>
    public override void FromNode(XmlNode node)
    {
        base.FromNode(node);
        // A missing attribute falls back to the empty string here and in the reads below.
        m_assetFilename = ReadString(node, "assetFilename", "");
        m_hud_image = ReadString(node, "hud_image", "");
        m_recommend_tier = ReadString(node, "recommend_tier", "");
        m_recommend_type = ReadString(node, "recommend_type", "");
        m_hud_fire_button_image = ReadString(node, "hud_fire_button_image", "");
        // A part child without an id attribute adds an empty string to the list.
        foreach (XmlNode part in node.SelectNodes("part"))
            m_parts.Add(ReadString(part, "id", ""));
        XmlNode parameters = node.SelectSingleNode("parameters");
        m_parameters = parameters != null ? parameters.Attributes : null;
    }

    public List<string> Parts { get { return m_parts; } }
    public string AssetFilename { get { return m_assetFilename; } }
    public string HudImage { get { return m_hud_image; } }
    public string RecommendType { get { return m_recommend_type; } }
    public XmlAttributeCollection Parameters { get { return m_parameters; } }
}

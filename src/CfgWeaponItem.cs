using System.Xml;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Weapon config data: part ids, asset, HUD images, recommended tier and type, and the raw XML
/// parameters.
/// </summary>
public class CfgWeaponItem : Item
{
    private List<string> m_parts = new List<string>();
    private string m_assetFilename;
    private string m_hud_image;
    private string m_recommend_tier;
    private string m_recommend_type;
    private string m_hud_fire_button_image;
    private XmlAttributeCollection m_parameters;
}

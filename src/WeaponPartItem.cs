using System;
using System.Xml;
using UnityEngine;


/// <summary>
/// Weapon part data: asset file and part type.
/// </summary>
public class WeaponPartItem : Item
{
    private string m_assetFilename;
    private WeaponsHelper.EPartType m_type;

    /// <summary>
    /// type holds the name of a WeaponsHelper.EPartType member, in any case.
    /// </summary>
    public override void FromNode(XmlNode node)
    {
        base.FromNode(node);
        m_assetFilename = ReadString(node, "assetFilename", "");
        m_type = (WeaponsHelper.EPartType)Enum.Parse(typeof(WeaponsHelper.EPartType), ReadString(node, "type", ""), true);
    }

    public string AssetFilename { get { return m_assetFilename; } }
    public WeaponsHelper.EPartType Type { get { return m_type; } }
}

using System.Xml;
using System.Collections.Generic;
using UnityEngine;


public class WeaponInstanceItem : Item
{
    private List<string> m_parts = new List<string>();

    public WeaponInstanceItem() { }
    /// <summary>
    /// The id is passed to the base Item.
    /// </summary>
    public WeaponInstanceItem(string id) : base(id) { }

    public override void ToNode(XmlNode node)
    {
        // Item's own fields are written first.
        base.ToNode(node);
    }

    public void replacePart(string lastPartId, string newPartId)
    {
    }

    public void addPart(string partId)
    {
    }
}

/*
 * An owned weapon's saved state: its id plus a list of installed part ids, read from and written
 * to part child elements. Changes made through replacePart or addPart mark SaveManager dirty when
 * an instance exists.
 */
using System.Xml;
using System.Collections.Generic;
using UnityEngine;


public class WeaponInstanceItem : Item
{
    private List<string> m_parts = new List<string>();

    public WeaponInstanceItem() { }
    public WeaponInstanceItem(string id) : base(id) { }

    public List<string> Parts
    {
        get { return m_parts; }
    }

    /// <summary>
    /// The parts are the element's part children: part id="...".
    /// </summary>
    public override void FromNode(XmlNode node)
    {
        base.FromNode(node);
        foreach (XmlNode partNode in node.SelectNodes("part"))
        {
            m_parts.Add(ReadString(partNode, "id", ""));
        }
    }

    public override void ToNode(XmlNode node)
    {
        base.ToNode(node);
        // Parts are written in list order, matching what FromNode reads, so saving and reloading
        // keeps the order.
        foreach (string partId in m_parts)
        {
            XmlNode partNode = node.OwnerDocument.CreateElement("part");
            AddAtrribute(partNode, "id", partId);
            node.AppendChild(partNode);
        }
    }

    /// <summary>
    /// An upgrade takes the place of the part it replaces; without that part it is simply added.
    /// </summary>
    public void replacePart(string lastPartId, string newPartId)
    {
        int index = m_parts.IndexOf(lastPartId);
        if (index < 0)
        {
            // addPart ignores a part that is already installed, so replacing a missing part with
            // one already present changes nothing.
            addPart(newPartId);
        }
        else
        {
            m_parts[index] = newPartId;
            if (SaveManager.Instance != null)
                SaveManager.Instance.SetDirty();
        }
    }

    public void addPart(string partId)
    {
        // Refuses duplicates, so this method never adds an id twice.
        if (!m_parts.Contains(partId))
        {
            m_parts.Add(partId);
            if (SaveManager.Instance != null)
                SaveManager.Instance.SetDirty();
        }
    }
}

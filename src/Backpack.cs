using System.Collections.Generic;
using System.Globalization;
using System.Xml;

/// <summary>
/// What the player takes into a mission: a weapon id per slot and the equipment items, read from
/// and written to a node such as
/// backpack: weapon slot="0" id="..." and item id="medikit_01" quantity="1" children.
/// </summary>
public class Backpack : ISaveableCollection
{
	/// <summary>
	/// Weapon id per slot; an empty slot holds null.
	/// </summary>
	private List<string> m_weapons = new List<string>();
	private ItemCollection<InventoryItem> m_items = new ItemCollection<InventoryItem>();

	public Backpack(XmlNode node)
	{
		foreach (XmlNode child in node.ChildNodes)
		{
			if (child.Name == "weapon")
			{
				SetSlot(Item.ReadInt(child, "slot", 0), Item.ReadString(child, "id", ""));
			}
			else if (child.Name == "item")
			{
				InventoryItem item = new InventoryItem();
				item.FromNode(child);
				m_items.Add(item);
			}
		}
	}

	/// <summary>
	/// The weapon id in the slot, or null when the slot is empty.
	/// </summary>
	public string GetWeapon(int slot)
	{
		return slot < m_weapons.Count ? m_weapons[slot] : null;
	}

	public void SetWeapon(int slot, string weaponId)
	{
		SetSlot(slot, weaponId);
		if (SaveManager.Instance != null)
			SaveManager.Instance.SetDirty();
	}

	public void Save(XmlNode xml)
	{
		for (int slot = 0; slot < m_weapons.Count; slot++)
		{
			if (m_weapons[slot] == null)
				continue;
			XmlNode weaponNode = xml.OwnerDocument.CreateElement("weapon");
			Item.AddAtrribute(weaponNode, "slot", slot.ToString(CultureInfo.InvariantCulture));
			Item.AddAtrribute(weaponNode, "id", m_weapons[slot]);
			xml.AppendChild(weaponNode);
		}
		foreach (InventoryItem item in m_items.Items)
		{
			XmlNode itemNode = xml.OwnerDocument.CreateElement("item");
			item.ToNode(itemNode);
			xml.AppendChild(itemNode);
		}
	}

	private void SetSlot(int slot, string weaponId)
	{
		while (m_weapons.Count <= slot)
		{
			m_weapons.Add(null);
		}
		m_weapons[slot] = weaponId;
	}
}

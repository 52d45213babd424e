using System.Collections.Generic;
using System.Xml;

public class PackItem : Item
{
	private readonly List<CountableItem> m_items;

	public PackItem()
	{
		m_items = new List<CountableItem>();
	}

	/// <summary>
	/// Each child element is one countable item of the pack (id and quantity).
	/// </summary>
	public override void FromNode(XmlNode node)
	{
		base.FromNode(node);
		foreach (XmlNode child in node.ChildNodes)
		{
			if (child.NodeType != XmlNodeType.Element)
				continue;
			CountableItem item = new CountableItem();
			item.FromNode(child);
			m_items.Add(item);
		}
	}

	public List<CountableItem> Items { get { return m_items; } }
}

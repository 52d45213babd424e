/*
 * An Item with an integer quantity that is stored in the XML attribute "quantity". The value is
 * written in the invariant culture, and a missing attribute is read back as 0.
 */
using UnityEngine;
using System.Globalization;
using System.Xml;

public class CountableItem : Item
{
	private int m_quantity;
	
	public CountableItem() : base ()
	{
	}
		
	public CountableItem(string id, int quantity) : base (id)
	{
		m_quantity = quantity;
	}
	
	public int Quantity {
		get { return m_quantity; }
		set { m_quantity = value; }
	}
	
	public override void FromNode(XmlNode node)
	{
		base.FromNode(node);
		// The base class reads the id first, so this attribute is read after it.
		m_quantity = ReadInt(node, "quantity", 0);
	}
		
	public override void ToNode(XmlNode node)
	{
		base.ToNode(node);
		AddAtrribute(node, "quantity", m_quantity.ToString(CultureInfo.InvariantCulture));
	}
}

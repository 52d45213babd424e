using UnityEngine;
using System.Xml;

public class CountableItem : Item
{
	private int m_quantity;
	
	public CountableItem() : base ()
	{
	}
		
	/// <summary>
	/// The quantity is stored exactly as given.
	/// </summary>
	public CountableItem(string id, int quantity) : base (id)
	{
		m_quantity = quantity;
	}
	
	public int Quantity {
		set { m_quantity = value; }
	}
		
	public override void ToNode(XmlNode node)
	{
	}
}

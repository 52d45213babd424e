/*
 * An Item with an integer count that is stored in the XML attribute "count" in the invariant
 * culture; a missing attribute reads as 0.
 */
using UnityEngine;
using System.Globalization;
using System.Xml;
using System.Runtime.CompilerServices;

public class GameStatisticsItem : Item
{
	private int m_count;
	
	public GameStatisticsItem() : base ()
	{
	}
	
	public GameStatisticsItem(string id) : base (id)
	{
	}
	
	public GameStatisticsItem(string id, int count) : base (id)
	{
		m_count = count;
	}
	
	public int Count {
		get { return m_count; }
		set { m_count = value; }
	}

	public override void FromNode(XmlNode node)
	{
		base.FromNode(node);
		m_count = ReadInt(node, "count", 0);
	}

	public override void ToNode(XmlNode node)
	{
		base.ToNode(node);
		AddAtrribute(node, "count", m_count.ToString(CultureInfo.InvariantCulture));
	}
}

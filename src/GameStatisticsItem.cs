using UnityEngine;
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
	
	/// <summary>
	/// The count is stored exactly as given.
	/// </summary>
	public GameStatisticsItem(string id, int count) : base (id)
	{
		m_count = count;
	}
	
	public int Count {
		set { m_count = value; }
	}

	public override void ToNode(XmlNode node)
	{
	}
}

using System.Xml;

public class Item
{
	private string m_id;
	
	public Item()
	{
		m_id = "";
	}
	
	/// <summary>
	/// The id is stored exactly as given.
	/// </summary>
	public Item(string id)
	{
		m_id = id;
	}
	
	public virtual void ToNode(XmlNode node)
	{
	}
	
	public static void AddAtrribute(XmlNode node, string attrName, string attrValue)
	{
	}
}

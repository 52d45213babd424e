using System.Globalization;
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
	
	public string Id { get { return m_id; } }
	
	/// <summary>
	/// Reads the item's own attributes; subclasses read theirs after calling this.
	/// </summary>
	public virtual void FromNode(XmlNode node)
	{
		m_id = ReadString(node, "id", "");
	}
	
	public virtual void ToNode(XmlNode node)
	{
		AddAtrribute(node, "id", m_id);
	}
	
	public static void AddAtrribute(XmlNode node, string attrName, string attrValue)
	{
		XmlAttribute attr = node.OwnerDocument.CreateAttribute(attrName);
		attr.Value = attrValue;
		node.Attributes.SetNamedItem(attr);
	}
	
	/// <summary>
	/// The attribute readers below return defValue when the attribute is missing; numbers are read
	/// in the invariant culture, whatever the device's language.
	/// </summary>
	public static string ReadString(XmlNode node, string attrName, string defValue)
	{
		XmlAttribute attr = node.Attributes[attrName];
		return attr != null ? attr.Value : defValue;
	}
	
	public static int ReadInt(XmlNode node, string attrName, int defValue)
	{
		XmlAttribute attr = node.Attributes[attrName];
		return attr != null ? int.Parse(attr.Value, CultureInfo.InvariantCulture) : defValue;
	}
	
	public static float ReadFloat(XmlNode node, string attrName, float defValue)
	{
		XmlAttribute attr = node.Attributes[attrName];
		return attr != null ? float.Parse(attr.Value, CultureInfo.InvariantCulture) : defValue;
	}
	
	public static bool ReadBool(XmlNode node, string attrName, bool defValue)
	{
		XmlAttribute attr = node.Attributes[attrName];
		return attr != null ? (attr.Value == "1" || attr.Value.ToLowerInvariant() == "true") : defValue;
	}
}

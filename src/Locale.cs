/*
 * One language's string table built from an XML node. The table id comes from the node's "id"
 * attribute, and each "string" child maps its id to its inner text, with a later duplicate
 * replacing an earlier one. GetString returns null for an unknown id.
 */
using System.Collections;
using System.Xml;

public class Locale
{public Locale(XmlNode node)
	{
		m_localeId = Item.ReadString(node, "id", "");
		m_strings = new Hashtable();
		foreach (XmlNode child in node.SelectNodes("string"))
			m_strings[Item.ReadString(child, "id", "")] = child.InnerText;
	}

	private string m_localeId;
	private Hashtable m_strings;

	public string Id { get { return m_localeId; } }
	public int Count { get { return m_strings.Count; } }

	public string GetString(string id)
	{
		return m_strings[id] as string;
	}
}

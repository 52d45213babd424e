using System.Collections;
using System.Xml;

public class Locale
{
	/// <summary>
	/// The node's id attribute names the locale; each string child maps its id to its text.
	/// </summary>
	public Locale(XmlNode node)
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

	/// <summary>
	/// The text with the given id, or null when the table has none.
	/// </summary>
	public string GetString(string id)
	{
		return m_strings[id] as string;
	}
}

using System.Xml;

/// <summary>
/// A hint: its id and the id of its text.
/// </summary>
public class HintItem : Item
{
	private string m_text;

	public override void FromNode(XmlNode node)
	{
		base.FromNode(node);
		m_text = ReadString(node, "text", "");
	}

	public string Text { get { return m_text; } }
}

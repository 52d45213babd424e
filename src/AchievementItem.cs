using System.Xml;

/// <summary>
/// An achievement: the id of the statistic it counts and the value that reaches it.
/// </summary>
public class AchievementItem : Item
{
	private string m_stat;
	private int m_value;

	public override void FromNode(XmlNode node)
	{
		base.FromNode(node);
		m_stat = ReadString(node, "stat", "");
		m_value = ReadInt(node, "value", 0);
	}

	public string Stat { get { return m_stat; } }
	public int Value { get { return m_value; } }
}

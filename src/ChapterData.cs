using System.Collections.Generic;
using System.Xml;

public class ChapterData
{
	private int m_number;
	private string m_rank;
	private string m_title;
	private string m_description;
	/// <summary>
	/// A list of pairs rather than a dictionary, so the same key may appear more than once.
	/// </summary>
	private List<KeyValuePair<string, int>> m_elite_mission_shifts;
	
	public ChapterData(XmlNode node, int _number)
	{
	}
}

/*
 * Holds one chapter read from a config chapter node: rank, title and description attributes, and a
 * list of location id and shift pairs from its elite_mission_shift children. Config numbers
 * chapters by their position in the file.
 */
using System.Collections.Generic;
using System.Xml;

public class ChapterData
{
	private int m_number;
	private string m_rank;
	private string m_title;
	private string m_description;
	private List<KeyValuePair<string, int>> m_elite_mission_shifts;
	
	/// <summary>
	/// Each elite_mission_shift child pairs a location id with a mission shift.
	/// </summary>
	public ChapterData(XmlNode node, int _number)
	{
		m_number = _number;
		m_rank = Item.ReadString(node, "rank", "");
		m_title = Item.ReadString(node, "title", "");
		m_description = Item.ReadString(node, "description", "");
		m_elite_mission_shifts = new List<KeyValuePair<string, int>>();
		foreach (XmlNode child in node.SelectNodes("elite_mission_shift"))
		{
			// Entries keep file order, and a repeated location id stays as a separate pair. A
			// missing shift reads as 0.
			m_elite_mission_shifts.Add(new KeyValuePair<string, int>(Item.ReadString(child, "location_id", ""), Item.ReadInt(child, "shift", 0)));
		}
	}

	public int Number { get { return m_number; } }
	public string Rank { get { return m_rank; } }
	public string Title { get { return m_title; } }
	public string Description { get { return m_description; } }
	public List<KeyValuePair<string, int>> EliteMissionShifts { get { return m_elite_mission_shifts; } }
}

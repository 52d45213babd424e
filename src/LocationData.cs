/*
 * Holds one location read from a config location node: its id, the level to load, its title, map
 * slot, preview and button icon indices, and map icon name. Missing strings read as empty and
 * missing indices as 0. Config keys missions by LocationId, and Mission_Test_Script loads
 * LevelToLoad.
 */
using System.Xml;

public class LocationData
{
	private string m_location_id;
	private string m_level_to_load;
	private string m_title;
	private int m_map_slot_index;
	private int m_preview_index;
	private int m_button_icon_index;
	private string m_mapIcon;

	public LocationData(XmlNode node)
	{
		m_location_id = Item.ReadString(node, "location_id", "");
		m_level_to_load = Item.ReadString(node, "level_to_load", "");
		m_title = Item.ReadString(node, "title", "");
		m_map_slot_index = Item.ReadInt(node, "map_slot_index", 0);
		m_preview_index = Item.ReadInt(node, "preview_index", 0);
		m_button_icon_index = Item.ReadInt(node, "button_icon_index", 0);
		m_mapIcon = Item.ReadString(node, "mapIcon", "");
	}

	public string LocationId { get { return m_location_id; } }
	public string LevelToLoad { get { return m_level_to_load; } }
	public string Title { get { return m_title; } }
	public int MapSlotIndex { get { return m_map_slot_index; } }
	public int PreviewIndex { get { return m_preview_index; } }
	public int ButtonIconIndex { get { return m_button_icon_index; } }
	public string MapIcon { get { return m_mapIcon; } }
}

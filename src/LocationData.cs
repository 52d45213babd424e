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

	/// <summary>
	/// Built from one XML node; Config keeps these in a list.
	/// </summary>
	public LocationData(XmlNode node)
	{
	}
}

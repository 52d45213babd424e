using System.Xml;

public class PlayerHitsReactionData
{
	/// <summary>
	/// readonly, so these levels are fixed once the constructor has read the node.
	/// </summary>
	public readonly float m_min_hit_damage_level;
	public readonly float m_max_hit_damage_level;
	public readonly float m_first_blood_health_level;
	public readonly float m_second_blood_health_level;
	public readonly float m_blood_fog_health_level;
	public readonly float m_max_hit_damage_camera_delta;
	public readonly float m_min_hit_damage_camera_delta;

	public PlayerHitsReactionData(XmlNode node)
	{
	}
}

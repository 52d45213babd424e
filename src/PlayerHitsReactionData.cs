/*
 * Holds the tunables for the player's reaction to hits, read from the player_hits_reaction node:
 * minimum and maximum hit damage levels, three health thresholds, and camera deltas for maximum
 * and minimum damage. Each is a float attribute defaulting to 0, and all are readonly after
 * construction.
 */
using System.Xml;

public class PlayerHitsReactionData
{
	public readonly float m_min_hit_damage_level;
	public readonly float m_max_hit_damage_level;
	public readonly float m_first_blood_health_level;
	public readonly float m_second_blood_health_level;
	public readonly float m_blood_fog_health_level;
	public readonly float m_max_hit_damage_camera_delta;
	public readonly float m_min_hit_damage_camera_delta;

	public PlayerHitsReactionData(XmlNode node)
	{
		m_min_hit_damage_level = Item.ReadFloat(node, "min_hit_damage_level", 0.0f);
		m_max_hit_damage_level = Item.ReadFloat(node, "max_hit_damage_level", 0.0f);
		m_first_blood_health_level = Item.ReadFloat(node, "first_blood_health_level", 0.0f);
		m_second_blood_health_level = Item.ReadFloat(node, "second_blood_health_level", 0.0f);
		m_blood_fog_health_level = Item.ReadFloat(node, "blood_fog_health_level", 0.0f);
		m_max_hit_damage_camera_delta = Item.ReadFloat(node, "max_hit_damage_camera_delta", 0.0f);
		m_min_hit_damage_camera_delta = Item.ReadFloat(node, "min_hit_damage_camera_delta", 0.0f);
	}
}

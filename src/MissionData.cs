/*
 * Holds one mission read from a config mission node: texts, location and chapter, voiceovers,
 * recommended gear, start and dispenser positions, wave names, per-event rewards, covers, mission
 * type and time limit. The constructor reads attributes through Item and child elements through
 * relative XPath, then turns the type and time limit strings into enums. Config files each mission
 * under its location id in the base or arcade table according to MissionType. Everything is read
 * once, and the getters hand out the stored objects themselves.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class MissionData
{
	/// <summary>
	/// Unknown is what an absent or unrecognised missionType gives, and Config files such missions
	/// with the base ones.
	/// </summary>
	public enum Type
	{
		Unknown = 0,
		Base,
		Arcade,
	}

	/// <summary>
	/// NotUsed always comes with a TimeLimitValue of 0. The XML spells the other two values loose
	/// and win.
	/// </summary>
	public enum TimeLimit
	{
		NotUsed = 0,

		/// <summary> Fail if ends </summary>
		Loose,

		/// <summary> Win if ends </summary>
		Win,
	}

	private string m_location_id;
	private string m_title;
	private string m_description;
	private string m_description_outro;
	private int m_chapter_index;
	private bool m_bossMission;
	/// <summary>
	/// The test scripts use IdString as button labels and in their logs.
	/// </summary>
	private string m_id_string;
	private string m_voiceover_intro;
	private string m_voiceover_outro;
	private string m_preview_image;
	/// <summary>
	/// Wave names are kept in file order, one per waves/wave child's name attribute. A wave without
	/// a name adds an empty string.
	/// </summary>
	private List<string> m_waves;
	private RewardData m_reward_kill_ai;
	private RewardData m_reward_kill_vehicle;
	private RewardData m_reward_kill_boss;
	private RewardData m_reward_kill_heli;
	private RewardData m_reward_per_wave;
	private RewardData m_reward_per_mission;
	private string m_hint_id;
	private List<CoverData> m_covers;
	private List<PlayerCoverData> m_playerCovers;
	private Type m_missionType;

	private string m_recommendedTier;

	private string m_recommendedType;

	private int m_startPosition;
	private int m_dispencerPosition;
	private string m_dispencerAsset;
	
	private TimeLimit m_timeLimitType;
	private float m_timeLimitValue;

	/// <summary>
	/// Reads the mission's attributes and its children: waves/wave, the reward_* elements and
	/// covers/cover. A missing reward reads as an empty one.
	/// </summary>
	public MissionData(XmlNode node)
	{
		// Each key below must appear in the XML exactly as written here, for example
		// dispencerPosition and dispencerAsset.
		m_location_id = Item.ReadString(node, "location_id", "");
		m_title = Item.ReadString(node, "title", "");
		m_description = Item.ReadString(node, "description", "");
		m_description_outro = Item.ReadString(node, "description_outro", "");
		m_chapter_index = Item.ReadInt(node, "chapter_index", 0);
		m_bossMission = Item.ReadBool(node, "bossMission", false);
		m_id_string = Item.ReadString(node, "id_string", "");
		m_voiceover_intro = Item.ReadString(node, "voiceover_intro", "");
		m_voiceover_outro = Item.ReadString(node, "voiceover_outro", "");
		m_preview_image = Item.ReadString(node, "preview_image", "");
		m_hint_id = Item.ReadString(node, "hint_id", "");
		m_recommendedTier = Item.ReadString(node, "recommendedTier", "");
		m_recommendedType = Item.ReadString(node, "recommendedType", "");
		m_startPosition = Item.ReadInt(node, "startPosition", 0);
		m_dispencerPosition = Item.ReadInt(node, "dispencerPosition", 0);
		m_dispencerAsset = Item.ReadString(node, "dispencerAsset", "");

		m_waves = new List<string>();
		// waves/wave only selects wave elements inside a waves child. A wave placed directly under
		// the mission is not read.
		foreach (XmlNode wave in node.SelectNodes("waves/wave"))
			m_waves.Add(Item.ReadString(wave, "name", ""));

		// Every reward field ends up non-null: an absent element gives a RewardData with 0 soft
		// and 0 hard.
		m_reward_kill_ai = ReadReward(node, "reward_kill_ai");
		m_reward_kill_vehicle = ReadReward(node, "reward_kill_vehicle");
		m_reward_kill_boss = ReadReward(node, "reward_kill_boss");
		m_reward_kill_heli = ReadReward(node, "reward_kill_heli");
		m_reward_per_wave = ReadReward(node, "reward_per_wave");
		m_reward_per_mission = ReadReward(node, "reward_per_mission");

		m_covers = new List<CoverData>();
		// Each covers/cover child becomes one CoverData, in file order.
		foreach (XmlNode cover in node.SelectNodes("covers/cover"))
			m_covers.Add(new CoverData(cover));

		ParseMissionType(node);
		ParseTimeLimit(node);
	}

	private static RewardData ReadReward(XmlNode node, string name)
	{
		XmlNode rewardNode = node.SelectSingleNode(name);
		// Only the element's presence is checked here. An element with no soft or hard attribute
		// still gives 0 and 0.
		return rewardNode != null ? new RewardData(rewardNode) : new RewardData();
	}

	/// <summary>
	/// timeLimitType is "loose" or "win" (any other value or none reads as NotUsed);
	/// timeLimitValue is in seconds.
	/// </summary>
	private void ParseTimeLimit(XmlNode node)
	{
		// Matching ignores case through ToLowerInvariant, so Win, WIN and win all select
		// TimeLimit.Win.
		switch (Item.ReadString(node, "timeLimitType", "").ToLowerInvariant())
		{
			case "loose": m_timeLimitType = TimeLimit.Loose; break;
			case "win": m_timeLimitType = TimeLimit.Win; break;
			default: m_timeLimitType = TimeLimit.NotUsed; break;
		}
		// timeLimitValue is read only when a limit is in use, so a value on an unlimited mission
		// is dropped. For example, type win with value 90 gives Win and 90, while no type with
		// value 90 gives NotUsed and 0.
		m_timeLimitValue = m_timeLimitType == TimeLimit.NotUsed ? 0.0f : Item.ReadFloat(node, "timeLimitValue", 0.0f);
	}

	/// <summary>
	/// missionType is "base" or "arcade"; any other value or none reads as Unknown.
	/// </summary>
	private void ParseMissionType(XmlNode node)
	{
		// Case is ignored here as well: Arcade, ARCADE and arcade all give Type.Arcade.
		switch (Item.ReadString(node, "missionType", "").ToLowerInvariant())
		{
			case "base": m_missionType = Type.Base; break;
			case "arcade": m_missionType = Type.Arcade; break;
			default: m_missionType = Type.Unknown; break;
		}
	}

	public string LocationId { get { return m_location_id; } }
	public string Title { get { return m_title; } }
	public string Description { get { return m_description; } }
	public string DescriptionOutro { get { return m_description_outro; } }
	public int ChapterIndex { get { return m_chapter_index; } }
	public bool BossMission { get { return m_bossMission; } }
	public string IdString { get { return m_id_string; } }
	public string VoiceoverIntro { get { return m_voiceover_intro; } }
	public string VoiceoverOutro { get { return m_voiceover_outro; } }
	public string PreviewImage { get { return m_preview_image; } }
	/// <summary>
	/// This returns the internal list, so changing it changes the mission for every reader.
	/// </summary>
	public List<string> Waves { get { return m_waves; } }
	public RewardData RewardKillAI { get { return m_reward_kill_ai; } }
	public RewardData RewardKillVehicle { get { return m_reward_kill_vehicle; } }
	public RewardData RewardKillBoss { get { return m_reward_kill_boss; } }
	public RewardData RewardKillHeli { get { return m_reward_kill_heli; } }
	public RewardData RewardPerWave { get { return m_reward_per_wave; } }
	public RewardData RewardPerMission { get { return m_reward_per_mission; } }
	public Type MissionType { get { return m_missionType; } }
	public string RecommendedTier { get { return m_recommendedTier; } }
	public string RecommendedType { get { return m_recommendedType; } }
	public int StartPosition { get { return m_startPosition; } }
	public int DispencerPosition { get { return m_dispencerPosition; } }
	public string DispencerAsset { get { return m_dispencerAsset; } }
	public TimeLimit TimeLimitType { get { return m_timeLimitType; } }
	public float TimeLimitValue { get { return m_timeLimitValue; } }
}

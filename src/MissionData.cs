using System;
using System.Collections.Generic;
using System.Xml;

public class MissionData
{
	public enum Type
	{
		/// <summary>
		/// An explicit 0 makes default(Type), such as an unset field, read as Unknown.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Base is 1 and Arcade is 2; inserting members above them shifts these numbers.
		/// </summary>
		Base,
		Arcade,
	}

	public enum TimeLimit
	{
		/// <summary>
		/// Zero is the default, so a mission whose limit was never set reads as NotUsed.
		/// </summary>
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
	private string m_id_string;
	private string m_voiceover_intro;
	private string m_voiceover_outro;
	private string m_preview_image;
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

	public MissionData(XmlNode node)
	{
	}

	private void ParseTimeLimit(XmlNode node)
	{
	}

	private void ParseMissionType(XmlNode node)
	{
	}
}

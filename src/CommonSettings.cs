/*
 * Holds game-wide tunables read once from the common_settings node: blood effects, the purchase
 * request timeout, critical and multikill settings, arcade scoring coefficients, supply box
 * timing, social login and sharing switches, the arcade unlock price and server-test switches.
 * Every value is an attribute read through Item. When an attribute is absent, its value falls back
 * to false, 0 or an empty string. All fields are readonly except the player's health, which has a
 * setter.
 */
using System.Xml;

public class CommonSettings
{
	public readonly bool hud_blood_enable;
	public readonly bool enemy_blood_enable;
	public readonly string enemy_blood_name;
	public readonly int iap_request_timeout_sec;

	// Criticals
	public readonly float m_critsProbMultiplier;
	public readonly int m_critMultikillsTime;
	public readonly int m_critMultikills;

	// Arcade Mode
	public readonly float m_arcadeScoreHeadCoeff;
	public readonly float m_arcadeScoreWaveCoeff;
	public readonly float m_arcadeScoreDistanceCoeff;
	public readonly float m_arcadeScoreMoveCoeff;
	public readonly float m_arcadeScoreMultikillCoeff;
	public readonly float m_arcadeScoreHeadshotsCoeff;
	public readonly float m_arcadeScoreBossCoeff;
	public readonly float m_arcadeScoreCivilianVal;
	public readonly float m_arcadeScoreCarsCoeff;
	public readonly int m_arcadeWavesCount;

	public readonly float boxExpirationTime;

	public readonly float boxDropDelay;
	public readonly float boxDropDelayRandom;
	public readonly float boxDropDelayDelta;

	public readonly bool fb_login_enabled;
	public readonly int fb_login_hc_reward;

	public readonly bool fb_boast_level_enabled;
	public readonly bool fb_challenge_friends_enabled;
	public readonly string fb_boast_level_link;
	public readonly string fb_boast_level_picture_url;

	public readonly int arcadeUnlockAllLocationsPrice;

	public readonly bool gservetest_run_during_menu;
	public readonly bool gservetest_run_during_gameplay;

	public CommonSettings(XmlNode node)
	{
		// Each read below uses the exact attribute key given. No read depends on another, so their
		// order does not matter.
		hud_blood_enable = Item.ReadBool(node, "hud_blood_enable", false);
		enemy_blood_enable = Item.ReadBool(node, "enemy_blood_enable", false);
		enemy_blood_name = Item.ReadString(node, "enemy_blood_name", "");
		iap_request_timeout_sec = Item.ReadInt(node, "iap_request_timeout_sec", 0);

		m_critsProbMultiplier = Item.ReadFloat(node, "critsProbMultiplier", 0.0f);
		m_critMultikillsTime = Item.ReadInt(node, "critMultikillsTime", 0);
		m_critMultikills = Item.ReadInt(node, "critMultikills", 0);

		// A missing arcade coefficient reads as 0, not 1, unlike the cover coefficients in
		// CoverData.
		m_arcadeScoreHeadCoeff = Item.ReadFloat(node, "arcadeScoreHeadCoeff", 0.0f);
		m_arcadeScoreWaveCoeff = Item.ReadFloat(node, "arcadeScoreWaveCoeff", 0.0f);
		m_arcadeScoreDistanceCoeff = Item.ReadFloat(node, "arcadeScoreDistanceCoeff", 0.0f);
		m_arcadeScoreMoveCoeff = Item.ReadFloat(node, "arcadeScoreMoveCoeff", 0.0f);
		m_arcadeScoreMultikillCoeff = Item.ReadFloat(node, "arcadeScoreMultikillCoeff", 0.0f);
		m_arcadeScoreHeadshotsCoeff = Item.ReadFloat(node, "arcadeScoreHeadshotsCoeff", 0.0f);
		m_arcadeScoreBossCoeff = Item.ReadFloat(node, "arcadeScoreBossCoeff", 0.0f);
		m_arcadeScoreCivilianVal = Item.ReadFloat(node, "arcadeScoreCivilianVal", 0.0f);
		m_arcadeScoreCarsCoeff = Item.ReadFloat(node, "arcadeScoreCarsCoeff", 0.0f);
		m_arcadeWavesCount = Item.ReadInt(node, "arcadeWavesCount", 0);

		boxExpirationTime = Item.ReadFloat(node, "boxExpirationTime", 0.0f);
		boxDropDelay = Item.ReadFloat(node, "boxDropDelay", 0.0f);
		boxDropDelayRandom = Item.ReadFloat(node, "boxDropDelayRandom", 0.0f);
		boxDropDelayDelta = Item.ReadFloat(node, "boxDropDelayDelta", 0.0f);

		// The Facebook switches default to false and the strings to empty. A config without them
		// shows those switches as false in Facebook_Test_Script.
		fb_login_enabled = Item.ReadBool(node, "fb_login_enabled", false);
		fb_login_hc_reward = Item.ReadInt(node, "fb_login_hc_reward", 0);
		fb_boast_level_enabled = Item.ReadBool(node, "fb_boast_level_enabled", false);
		fb_challenge_friends_enabled = Item.ReadBool(node, "fb_challenge_friends_enabled", false);
		fb_boast_level_link = Item.ReadString(node, "fb_boast_level_link", "");
		fb_boast_level_picture_url = Item.ReadString(node, "fb_boast_level_picture_url", "");

		arcadeUnlockAllLocationsPrice = Item.ReadInt(node, "arcadeUnlockAllLocationsPrice", 0);

		gservetest_run_during_menu = Item.ReadBool(node, "gservetest_run_during_menu", false);
		gservetest_run_during_gameplay = Item.ReadBool(node, "gservetest_run_during_gameplay", false);

		// This value is read from playerHealth last but stored in the field declared below the
		// constructor.
		m_playerHealth = Item.ReadFloat(node, "playerHealth", 0.0f);
	}
	
	/// <summary>
	/// This is the only setting that can change after construction, through PlayerHealth.
	/// </summary>
	private float m_playerHealth;

	// Player
	public float PlayerHealth
	{
		get
		{
			return m_playerHealth;
		}
		set
		{
			m_playerHealth = value;
		}
	}
}

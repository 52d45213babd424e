using System.Xml;

/// <summary>
/// Every field is readonly, so only the constructor can set it and later code can only read it.
/// </summary>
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
	/// <summary>
	/// An int, unlike the float coefficients above, so the wave count is always whole.
	/// </summary>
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

	/// <summary>
	/// All readonly fields get their values here; any left unassigned keep false, 0 or null.
	/// </summary>
	public CommonSettings(XmlNode node)
	{
	}
	
	private float m_playerHealth;

	// Player
	public float PlayerHealth
	{
		set
		{
		}
	}
}

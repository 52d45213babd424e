using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the mission that the menu chose in its level, beside EnemiesManager, whose waves and
/// deaths it hears of: rewards, statistics, arcade scores, the time limit, the win or the loss.
/// </summary>
public class GameplayManager : MonoBehaviour
{
	/// <summary>
	/// The mission the menu chose; its level plays it. Left set after a win, so the menu shows its
	/// outro, and cleared after a loss.
	/// </summary>
	public static MissionData CurrentMission;

	/// <summary>
	/// What an enemy's death counts as; each has its own reward in the mission.
	/// </summary>
	public enum GameEvent
	{
		EnemyKilled,
		BossKilled,
		VehicleDestroyed,
		HelicopterDestroyed,
	}

	private const float ARCADE_KILL_SCORE = 100f;

	private MissionData m_mission;
	private float m_timeLeft;
	private bool m_finished;
	private bool m_headshot;
	private int m_wavesPassed;
	private int m_multikill;
	private float m_lastKillTime = float.MinValue;

	private void OnLevelWasLoaded(int level)
	{
		m_mission = CurrentMission;
		if (m_mission == null)
			return;
		m_timeLeft = m_mission.TimeLimitValue;
		Debug.Log("Mission " + m_mission.IdString + " in " + Application.loadedLevelName);
		GetComponent<EnemiesManager>().LoadFromXML(m_mission.Waves.ToArray());
	}

	private bool Arcade { get { return m_mission.MissionType == MissionData.Type.Arcade; } }

	private void Update()
	{
		if (m_finished || m_mission == null || m_mission.TimeLimitType == MissionData.TimeLimit.NotUsed || (m_timeLeft -= Time.deltaTime) > 0f)
			return;
		Debug.Log("Time is up");
		Finish(m_mission.TimeLimitType == MissionData.TimeLimit.Win);
	}

	private void OnHeadshot()
	{
		m_headshot = true;
		GameStatistics.addValue("headshots");
		if (Arcade)
			SaveManager.Instance.incArcadeStatsForLocation(m_mission.LocationId, "headshots", 1);
	}

	/// <summary>
	/// A death pays its reward; kills close enough together make a multikill.
	/// </summary>
	private void OnGameEvent(GameEvent e)
	{
		if (m_finished)
			return;
		RewardData reward = e == GameEvent.BossKilled ? m_mission.RewardKillBoss : e == GameEvent.VehicleDestroyed ? m_mission.RewardKillVehicle
			: e == GameEvent.HelicopterDestroyed ? m_mission.RewardKillHeli : m_mission.RewardKillAI;
		SaveManager.Instance.ApplyReward(reward);
		Debug.Log(e + ": +" + reward.Soft + " soft, +" + reward.Hard + " hard");
		if (e == GameEvent.HelicopterDestroyed)
			GameStatistics.addValue("helicopters_killed");
		CommonSettings settings = Config.Instance.CommonSettings;
		m_multikill = Time.time - m_lastKillTime <= settings.m_critMultikillsTime ? m_multikill + 1 : 1;
		m_lastKillTime = Time.time;
		if (m_multikill == settings.m_critMultikills)
		{
			Debug.Log("Multikill");
			GameStatistics.addValue("multikills");
		}
		if (Arcade)
		{
			float coeff = e == GameEvent.BossKilled ? settings.m_arcadeScoreBossCoeff : e == GameEvent.EnemyKilled ? 1f : settings.m_arcadeScoreCarsCoeff;
			AddArcadeScore(ARCADE_KILL_SCORE * coeff * (m_headshot ? settings.m_arcadeScoreHeadCoeff : 1f)
				+ (m_multikill == settings.m_critMultikills ? ARCADE_KILL_SCORE * settings.m_arcadeScoreMultikillCoeff : 0f), "kills");
		}
		m_headshot = false;
	}

	/// <summary>
	/// An arcade run keeps the player's health for a resume.
	/// </summary>
	private void OnWaveEnd()
	{
		m_wavesPassed++;
		SaveManager.Instance.ApplyReward(m_mission.RewardPerWave);
		Debug.Log("Wave cleared: +" + m_mission.RewardPerWave.Soft + " soft");
		if (!Arcade)
			return;
		AddArcadeScore(Config.Instance.CommonSettings.m_arcadeScoreWaveCoeff * m_wavesPassed, "waves");
		SaveManager.Instance.SetArcadeHealth(m_mission.LocationId, ((PlayerModelBehaviour)FindObjectOfType(typeof(PlayerModelBehaviour))).HealthRatio);
	}

	private void AddArcadeScore(float score, string stat)
	{
		SaveManager save = SaveManager.Instance;
		save.SetArcadeScores(m_mission.LocationId, save.GetArcadeScores(m_mission.LocationId) + (int)score);
		save.incArcadeStatsForLocation(m_mission.LocationId, stat, 1);
	}

	/// <summary>
	/// Arcade plays its waves again.
	/// </summary>
	private void OnLastWaveEnd()
	{
		if (Arcade)
			GetComponent<EnemiesManager>().ResetWaves();
		else
			Finish(true);
	}

	private void OnPlayerDead()
	{
		Finish(false);
	}

	/// <summary>
	/// A won base mission pays its reward and opens the location's next mission (a boss mission
	/// passes the chapter's elite mission); a lost one clears the mission, a lost arcade run must
	/// restart. The game is saved and the menu comes back.
	/// </summary>
	private void Finish(bool won)
	{
		if (m_finished)
			return;
		m_finished = true;
		SaveManager save = SaveManager.Instance;
		Debug.Log(won ? "Mission won" : "Mission lost");
		if (won && !Arcade)
		{
			save.ApplyReward(m_mission.RewardPerMission);
			Debug.Log("Mission reward: +" + m_mission.RewardPerMission.Soft + " soft, +" + m_mission.RewardPerMission.Hard + " hard");
			if (m_mission.BossMission)
				save.SetEliteMissionPassed(m_mission.ChapterIndex, m_mission.LocationId);
			else
				save.IncreaseLocationCurrentMissionIndex(m_mission.LocationId, m_mission.MissionType);
		}
		if (!won && Arcade)
			save.SetArcadeResetFlag(m_mission.LocationId, true);
		if (!won)
			CurrentMission = null;
		PlayerData data = (PlayerData)Resources.Load("PlayerData", typeof(PlayerData));
		audio.clip = won ? data.SoundWin : data.SoundLose;
		audio.Play();
		GameStatistics.reportAcievements();
		save.Save();
		StartCoroutine(LoadMenu());
	}

	private IEnumerator LoadMenu()
	{
		yield return new WaitForSeconds(audio.clip != null ? audio.clip.length : 0f);
		Application.LoadLevel("Menu");
	}
}

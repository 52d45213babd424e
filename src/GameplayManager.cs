using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the chosen mission in its level, beside EnemiesManager, whose waves and deaths it hears of.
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
		Debug.Log("Mission " + m_mission.IdString);
		GetComponent<EnemiesManager>().LoadFromXML(m_mission.Waves.ToArray());
	}

	private bool Arcade { get { return m_mission.MissionType == MissionData.Type.Arcade; } }

	private void Update()
	{
		if (m_mission != null && m_mission.TimeLimitType != MissionData.TimeLimit.NotUsed && (m_timeLeft -= Time.deltaTime) <= 0f)
			Finish(m_mission.TimeLimitType == MissionData.TimeLimit.Win);
	}

	private void OnHeadshot()
	{
		m_headshot = true;
		GameStatistics.addValue("headshots");
		if (Arcade)
			SaveManager.Instance.incArcadeStatsForLocation(m_mission.LocationId, "headshots", 1);
	}

	private void OnGameEvent(GameEvent e)
	{
		RewardData reward = e == GameEvent.BossKilled ? m_mission.RewardKillBoss : e == GameEvent.VehicleDestroyed ? m_mission.RewardKillVehicle
			: e == GameEvent.HelicopterDestroyed ? m_mission.RewardKillHeli : m_mission.RewardKillAI;
		Reward(e.ToString(), reward);
		if (e == GameEvent.HelicopterDestroyed)
			GameStatistics.addValue("helicopters_killed");
		CommonSettings settings = Config.Instance.CommonSettings;
		m_multikill = Time.time - m_lastKillTime <= settings.m_critMultikillsTime ? m_multikill + 1 : 1;
		m_lastKillTime = Time.time;
		bool multikill = m_multikill == settings.m_critMultikills;
		if (multikill)
			GameStatistics.addValue("multikills");
		float coeff = e == GameEvent.BossKilled ? settings.m_arcadeScoreBossCoeff : e == GameEvent.EnemyKilled ? 1f : settings.m_arcadeScoreCarsCoeff;
		if (Arcade)
			AddArcadeScore(ARCADE_KILL_SCORE * (coeff * (m_headshot ? settings.m_arcadeScoreHeadCoeff : 1f) + (multikill ? settings.m_arcadeScoreMultikillCoeff : 0f)), "kills");
		m_headshot = false;
	}

	private void Reward(string what, RewardData reward)
	{
		if (m_finished)
			return;
		SaveManager.Instance.ApplyReward(reward);
		Debug.Log(what + ": +" + reward.Soft + " soft, +" + reward.Hard + " hard");
	}

	/// <summary>
	/// An arcade run keeps the player's health for a resume.
	/// </summary>
	private void OnWaveEnd()
	{
		Reward("Wave " + ++m_wavesPassed + " cleared", m_mission.RewardPerWave);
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
	/// A won mission opens the location's next one (a boss mission passes its chapter's elite
	/// mission), a lost arcade run must restart; then the save and the menu.
	/// </summary>
	private void Finish(bool won)
	{
		if (m_finished)
			return;
		SaveManager save = SaveManager.Instance;
		Debug.Log(won ? "Mission won" : "Mission lost");
		if (won && !Arcade)
		{
			Reward("Mission", m_mission.RewardPerMission);
			save.IncreaseLocationCurrentMissionIndex(m_mission.LocationId, m_mission.MissionType);
			if (m_mission.BossMission)
				save.SetEliteMissionPassed(m_mission.ChapterIndex, m_mission.LocationId);
		}
		m_finished = true;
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
		yield return new WaitForSeconds(audio.clip.length);
		Debug.Log("GameplayManager: loading the menu");
		Application.LoadLevel("Menu");
	}
}

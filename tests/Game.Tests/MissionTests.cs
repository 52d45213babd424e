/*
 * Plays missions in the Bindad level. A mission is either chosen from the menu or built from a
 * small XML mission with the given waves and fixed rewards: 10 per kill, 20 per wave and 200 per
 * mission. Enemies are killed by sending Shoot to the player with the center of a body part's
 * collider. The tests cover winning, losing by death or by time limit, when the next wave starts,
 * cover nodes, arcade repetition, and unique enemy names. PowersTests also boots its levels
 * through Play.
 */
using System.Linq;
using System.Xml;
using UnityEngine;

namespace Game.Tests;

using Xunit;

public class MissionTests
{
	// boots to the menu, then plays the mission (if any) in its level
	internal static SaveManager Play(string attributes, params string[] waves)
	{
		TestEngine.Fresh();
		Scenes.Register();
		EngineHost.LoadLevel(Scenes.INTRO);
		EngineHost.RunSeconds(1f);
		// null attributes stop at the menu, for tests that pick the mission through the movie.
		if (attributes == null)
			return SaveManager.Instance;
		XmlDocument doc = new XmlDocument();
		// location_id is always bindad, matching Level_Bindad loaded below. Each wave name becomes
		// its own wave element.
		doc.LoadXml("<mission location_id='bindad' " + attributes + "><waves>" + string.Concat(waves.Select(w => "<wave name='" + w + "'/>"))
			+ "</waves><reward_kill_ai soft='10'/><reward_per_wave soft='20'/><reward_per_mission soft='200'/></mission>");
		// The mission is set before the level loads, so the level starts with it.
		GameplayManager.CurrentMission = new MissionData(doc.DocumentElement);
		EngineHost.LoadLevel("Level_Bindad");
		return SaveManager.Instance;
	}

	private static EnemyBehaviourHuman[] Living()
	{
		// Counts only soldiers with health above zero, so dead ones still in the scene are
		// skipped.
		return Object.FindObjectsOfType(typeof(EnemyBehaviourHuman)).Cast<EnemyBehaviourHuman>().Where(e => e.GetHealthPercentage() > 0f).ToArray();
	}

	private static void Shoot(EnemyBehaviourHuman soldier, string part = "Body")
	{
		// Aims at the center of the named part's collider under the soldier's model. Head or Body
		// decides whether the hit counts as a headshot.
		Vector3 point = soldier.transform.Find("Soldier(Clone)/" + part).GetComponent<Collider>().bounds.center;
		GameObject.Find("Player").SendMessage("Shoot", point);
	}

	[Fact]
	public void ShotsKillTheWavesAndWinTheMissionChosenInTheMenu()
	{
		SaveManager save = Play(null);
		int soft = save.softCurrency;
		ScaleformMovie.active.SendCommand("play", "bindad base");
		Assert.Equal("Level_Bindad", Application.loadedLevelName);
		// Only the first shot of the run goes to the head, which gives exactly one headshot.
		string part = "Head";
		// Runs for up to 60 simulated seconds and stops once the win returns the game to the menu.
		for (int i = 0; i < 60 && Application.loadedLevelName != Scenes.MENU; i++, EngineHost.RunSeconds(1f))
			foreach (EnemyBehaviourHuman soldier in Living())
			{
				Shoot(soldier, part);
				part = "Body";
			}
		Assert.Equal(Scenes.MENU, Application.loadedLevelName);
		Assert.Equal(1, save.gameStatistics.getStatisticValue("headshots"));
		Assert.Equal(4, save.gameStatistics.getStatisticValue("kills_sniperrifle"));

		// Reset followed by new Config and SaveManager objects reloads the save from disk, which
		// shows the reward was written.
		EngineHost.Reset();
		new GameObject("Config").AddComponent<Config>();
		save = new GameObject("SaveManager").AddComponent<SaveManager>();
		// 4 kills × 10 + 2 waves × 20 + 200 for the mission.
		Assert.Equal(soft + 4 * 10 + 2 * 20 + 200, save.softCurrency);
		Assert.Equal(1, save.GetLocationCurrentMissionIndex("bindad", MissionData.Type.Base));
	}

	[Theory]
	[InlineData("", false)]
	[InlineData("timeLimitType='loose' timeLimitValue='4'", false)]
	[InlineData("timeLimitType='win' timeLimitValue='4'", true)]
	public void ThePlayersDeathOrTheTimeLimitEndsTheMission(string limit, bool won)
	{
		SaveManager save = Play("missionType='base' " + limit, "wave_bindad_m1_1");
		int soft = save.softCurrency;
		// 3.5 s is inside the level but short of the 4 s time limit.
		EngineHost.RunSeconds(3.5f);
		Assert.Equal("Level_Bindad", Application.loadedLevelName);
		// Without a limit, the player is killed by 1000 damage; with one, the time running out
		// ends the mission. Only the win limit pays the 200 and advances the index from 0 to 1.
		if (limit == "")
			GameObject.Find("Player").SendMessage("OnHit", 1000f);
		EngineHost.RunSeconds(2f);
		Assert.Equal(Scenes.MENU, Application.loadedLevelName);
		Assert.Equal(soft + (won ? 200 : 0), save.softCurrency);
		Assert.Equal(won ? 1 : 0, save.GetLocationCurrentMissionIndex("bindad", MissionData.Type.Base));
	}

	[Theory]
	[InlineData("wave_bindad_m1_1", 30)]
	[InlineData("wave_bindad_arcade_1", 10)]
	public void TheNextWaveWaitsForItsNumberOfEnemiesLeft(string wave, int soft)
	{
		// the first wave ends when one of its two soldiers is left, the second when none is
		SaveManager save = Play("missionType='base'", wave, "wave_bindad_m1_2");
		// Expected gain: 10 for the one kill, plus 20 when that kill ends the wave. That is 10 +
		// 20 = 30 for m1_1, and just 10 for the arcade wave, which does not end yet.
		soft += save.softCurrency;
		EngineHost.RunSeconds(4f);
		Shoot(Living()[0]);
		EngineHost.RunFrame();
		Assert.Equal(soft, save.softCurrency);
	}

	[Fact]
	public void CoversFoundAgainStayInTheLevelAndTheirNodesAreClassedByHeight()
	{
		Play("missionType='base'", "wave_bindad_m1_1");
		((GameObject)Resources.Load("NavigationNode_Cover_Above")).transform.position = Vector3.up;
		GameObject.Find("PathLeft3").GetComponent<NavigationNode>().FindAndStoreNearestCovers();
		EngineHost.RunFrame();
		NavigationNode[] nodes = GameObject.Find("Sandbags").GetComponentsInChildren<NavigationNode>();
		// At least one sandbag node must be classed Medium.
		Assert.Contains(nodes, n => n.m_nodeDistanceType == NavigationNode.NodeDistanceType.Medium);
	}

	[Fact]
	public void AnArcadeRunRepeatsItsWavesAndKeepsItsScore()
	{
		SaveManager save = Play("missionType='arcade'", "wave_bindad_m1_1");
		EngineHost.RunSeconds(3f);
		foreach (EnemyBehaviourHuman soldier in Living())
			Shoot(soldier);
		EngineHost.RunSeconds(1f);
		// 2 kills and 1 wave give a score of 100 per kill plus 100 for the wave. Two living
		// soldiers afterwards show the wave started over.
		Assert.Equal(2, save.GetArcadeStatsForLocation("bindad", "kills"));
		Assert.Equal(1, save.GetArcadeStatsForLocation("bindad", "waves"));
		Assert.Equal(2 * 100 + 100, save.GetArcadeScores("bindad"));
		Assert.Equal(2, Living().Length);
		Assert.Equal("Level_Bindad", Application.loadedLevelName);
	}

	[Fact]
	public void ArcadeEnemiesKeepUniqueNamesWhenThePoolIsRefilled()
	{
		// general_1 leaves the pool when the third wave starts, general_2 (just killed) stays in it
		SaveManager save = Play("missionType='arcade'", "wave_bindad_m1_1", "wave_bindad_arcade_3", "wave_bindad_arcade_3");
		EngineHost.RunSeconds(4f);
		Shoot(GameObject.Find("general_1").GetComponent<EnemyBehaviourHuman>());
		EngineHost.RunSeconds(4f);
		// Keeps killing everything until three waves are counted, for up to 60 s.
		for (int i = 0; i < 60 && save.GetArcadeStatsForLocation("bindad", "waves") < 3; i++, EngineHost.RunSeconds(1f))
			foreach (EnemyBehaviourHuman soldier in Living())
				Shoot(soldier);
		EngineHost.RunSeconds(1f);
		string[] names = Object.FindObjectsOfType(typeof(EnemyInstance)).Select(e => e.name).ToArray();
		// Any duplicate name makes Distinct shorter than the full list.
		Assert.Equal(names.Length, names.Distinct().Count());
	}
}

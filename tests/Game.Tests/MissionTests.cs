using System.Linq;
using System.Xml;
using UnityEngine;

namespace Game.Tests
{
	using Xunit;

	public class MissionTests
	{
		/// <summary>
		/// Boots to the menu; a mission given plays in its location's level.
		/// </summary>
		private static SaveManager Play(MissionData mission)
		{
			TestEngine.Fresh();
			Scenes.Register();
			EngineHost.LoadLevel(Scenes.INTRO);
			EngineHost.RunSeconds(1f);
			GameplayManager.CurrentMission = mission;
			if (mission != null)
				EngineHost.LoadLevel(Config.Instance.GetLocation(mission.LocationId).LevelToLoad);
			return SaveManager.Instance;
		}

		private static MissionData Mission(string attributes, params string[] waves)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<mission location_id='bindad' " + attributes + "><waves>" + string.Concat(waves.Select(w => "<wave name='" + w + "'/>"))
				+ "</waves><reward_kill_ai soft='10'/><reward_per_wave soft='20'/><reward_per_mission soft='200'/></mission>");
			return new MissionData(doc.DocumentElement);
		}

		private static EnemyBehaviourHuman[] Living()
		{
			return Object.FindObjectsOfType(typeof(EnemyBehaviourHuman)).Cast<EnemyBehaviourHuman>().Where(e => e.GetHealthPercentage() > 0f).ToArray();
		}

		/// <summary>
		/// The player's shot at the soldier's body part.
		/// </summary>
		private static void Shoot(EnemyBehaviourHuman soldier, string part)
		{
			Vector3 point = soldier.transform.Find("Soldier(Clone)/" + part).GetComponent<Collider>().bounds.center;
			((Component)Object.FindObjectOfType(typeof(PlayerModelBehaviour))).gameObject.SendMessage("Shoot", point);
		}

		private static void KillAll(int seconds, string firstPart = "Body")
		{
			for (int i = 0; i < seconds && Application.loadedLevelName != Scenes.MENU; i++)
			{
				EngineHost.RunSeconds(1f);
				foreach (EnemyBehaviourHuman soldier in Living())
				{
					Shoot(soldier, firstPart);
					firstPart = "Body";
				}
			}
		}

		[Fact]
		public void ShotsKillTheWavesAndWinTheMissionChosenInTheMenu()
		{
			SaveManager save = Play(null);
			ScaleformMovie.active.SendCommand("play", "bindad base");
			Assert.Equal("Level_Bindad", Application.loadedLevelName);
			KillAll(60, "Head");
			Assert.Equal(Scenes.MENU, Application.loadedLevelName);
			Assert.Equal("bindad_m1", GameplayManager.CurrentMission.IdString);
			Assert.Equal(1, save.gameStatistics.getStatisticValue("headshots"));
			Assert.Equal(4, save.gameStatistics.getStatisticValue("kills_sniperrifle"));

			EngineHost.Reset();
			new GameObject("Config").AddComponent<Config>();
			save = new GameObject("SaveManager").AddComponent<SaveManager>();
			Assert.Equal(500 + 4 * 10 + 2 * 20 + 200, save.softCurrency);
			Assert.Equal(1, save.GetLocationCurrentMissionIndex("bindad", MissionData.Type.Base));
		}

		[Fact]
		public void ThePlayersDeathLosesTheMissionWithoutItsReward()
		{
			SaveManager save = Play(Mission("missionType='base'", "wave_bindad_m1_1"));
			EngineHost.RunSeconds(5f);
			GameObject.Find("Player").SendMessage("OnHit", 1000f);
			EngineHost.RunSeconds(2f);
			Assert.Equal(Scenes.MENU, Application.loadedLevelName);
			Assert.Null(GameplayManager.CurrentMission);
			Assert.Equal(500, save.softCurrency);
			Assert.Equal(0, save.GetLocationCurrentMissionIndex("bindad", MissionData.Type.Base));
		}

		[Fact]
		public void TheTimeLimitWinsOrLoses()
		{
			foreach (string kind in new string[] { "win", "loose" })
			{
				SaveManager save = Play(Mission("missionType='base' timeLimitType='" + kind + "' timeLimitValue='4'", "wave_bindad_m1_1"));
				EngineHost.RunSeconds(3.5f);
				Assert.Equal("Level_Bindad", Application.loadedLevelName);
				EngineHost.RunSeconds(2f);
				Assert.Equal(Scenes.MENU, Application.loadedLevelName);
				Assert.Equal(kind == "win", GameplayManager.CurrentMission != null);
				Assert.Equal(kind == "win" ? 700 : 500, save.softCurrency);
			}
		}

		[Fact]
		public void TheNextWaveWaitsForItsNumberOfEnemiesLeft()
		{
			// wave_bindad_m1_1 ends when one of its two is left, wave_bindad_arcade_1 when none is
			foreach (string wave in new string[] { "wave_bindad_m1_1", "wave_bindad_arcade_1" })
			{
				SaveManager save = Play(Mission("missionType='base'", wave, "wave_bindad_m1_2"));
				EngineHost.RunSeconds(4f);
				Assert.Equal(2, Living().Length);
				Shoot(Living()[0], "Body");
				EngineHost.RunFrame();
				Assert.Equal(wave == "wave_bindad_m1_1" ? 530 : 510, save.softCurrency);
			}
		}

		[Fact]
		public void AnArcadeRunRepeatsItsWavesAndKeepsItsScore()
		{
			SaveManager save = Play(Mission("missionType='arcade'", "wave_bindad_m1_1"));
			KillAll(4);
			Assert.Equal(2, save.GetArcadeStatsForLocation("bindad", "kills"));
			Assert.Equal(1, save.GetArcadeStatsForLocation("bindad", "waves"));
			Assert.Equal(2 * 100 + 100, save.GetArcadeScores("bindad"));
			EngineHost.RunSeconds(4f);
			Assert.Equal(2, Living().Length);
			Assert.Equal("Level_Bindad", Application.loadedLevelName);
		}
	}
}

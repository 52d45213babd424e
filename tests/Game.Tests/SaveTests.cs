/*
 * Checks the save's life cycle on disk. A first start writes a new file from the configured
 * initial reward, inventory and weapon. Later changes reach the file only after a delay, and a new
 * Config and SaveManager pair reads everything back. The second test covers mission progress per
 * location and type, arcade stats, chapter and elite flags, dates with their DateTimeKind, and
 * statistics with achievement reporting. It ends with an arcade reset that leaves base progress
 * alone.
 */
using System;
using System.IO;
using UnityEngine;

namespace Game.Tests;

// Inside the namespace, so Xunit's Assert is found before the game's global Assert.
using Xunit;

public class SaveTests
{
	/// <summary>
	/// The boot scene's objects: the configuration, then the save.
	/// </summary>
	private static SaveManager Boot()
	{
		new GameObject("Config").AddComponent<Config>();
		new GameObject("SaveManager").AddComponent<SaveManager>();
		return SaveManager.Instance;
	}

	[Fact]
	public void FirstStartCreatesTheSaveAndChangesAreWrittenAfterTheDelay()
	{
		// Fresh returns the empty data directory used by this test.
		string dir = TestEngine.Fresh();
		SaveManager save = Boot();
		string file = Directory.GetFiles(dir, "*_save.dat")[0];
		Assert.True(File.Exists(file));
		// The file does not hold the save markup as readable text.
		Assert.DoesNotContain("<save", File.ReadAllText(file));
		int soft = Config.Instance.InitialReward.Soft;
		Assert.Equal(soft, save.softCurrency);
		Assert.Equal(Config.Instance.InitialReward.Hard, save.hardCurrency);
		Assert.Equal(Config.Instance.InitialInventory.Get("medikit_01").Quantity, save.inventory.GetItemQuantity("medikit_01"));
		Assert.Equal("wpn_m29", save.backpack.GetWeapon(0));
		Assert.Equal(4, save.weaponInstances.Get("wpn_m29").Parts.Count);

		byte[] written = File.ReadAllBytes(file);
		save.softCurrency += 250;
		save.settingsMusic = false;
		save.backpack.SetWeapon(1, "wpn_svd");
		save.weaponInstances.AddWeapon("wpn_svd");
		save.weaponInstances.Get("wpn_m29").replacePart("prt_m29_scope_1", "prt_m29_scope_2");
		// After 2 s the file is unchanged, and after 4 s it has been rewritten, so writes wait for
		// a delay between the two.
		EngineHost.RunSeconds(2);
		Assert.Equal(written, File.ReadAllBytes(file));
		EngineHost.RunSeconds(2);
		Assert.NotEqual(written, File.ReadAllBytes(file));

		// Reset drops the scene's objects while the file stays, so the next Boot reads it anew.
		EngineHost.Reset();
		save = Boot();
		Assert.Equal(soft + 250, save.softCurrency);
		Assert.False(save.settingsMusic);
		// Sound stays on, because only the music flag was changed.
		Assert.True(save.settingsSound);
		Assert.Equal("wpn_svd", save.backpack.GetWeapon(1));
		Assert.NotNull(save.weaponInstances.Get("wpn_svd"));
		Assert.Contains("prt_m29_scope_2", save.weaponInstances.Get("wpn_m29").Parts);
		Assert.DoesNotContain("prt_m29_scope_1", save.weaponInstances.Get("wpn_m29").Parts);
	}

	[Fact]
	public void ProgressArcadeDatesAndStatisticsReadBack()
	{
		TestEngine.Fresh();
		SaveManager save = Boot();
		save.IncreaseLocationCurrentMissionIndex("bindad", MissionData.Type.Base);
		save.IncreaseLocationCurrentMissionIndex("bindad", MissionData.Type.Base);
		save.IncreaseLocationCurrentMissionIndex("bindad", MissionData.Type.Arcade);
		save.setArcadeStatsForLocation("bindad", "kills", 3);
		// Setting 3 and then adding 2 gives the 5 read back later.
		save.incArcadeStatsForLocation("bindad", "kills", 2);
		save.SetArcadeScores("bindad", 1200);
		save.SetArcadeHealth("bindad", 0.25f);
		save.SetArcadeResetFlag("bindad", true);

		Assert.False(save.bossMissionPassedForThisChapter);
		// An elite mission passed in chapter 0 marks the boss mission as passed, until NextChapter
		// moves to chapter 1.
		save.SetEliteMissionPassed(0, "bindad");
		Assert.True(save.bossMissionPassedForThisChapter);
		save.NextChapter();
		Assert.False(save.bossMissionPassedForThisChapter);

		// One Local and one Utc time check that each keeps its kind through the save.
		DateTime local = new DateTime(2024, 3, 1, 12, 30, 0, DateTimeKind.Local);
		DateTime utc = new DateTime(2024, 3, 2, 8, 0, 0, DateTimeKind.Utc);
		save.lastDailyDealTime = local;
		save.lastDateGameLaunch = utc;

		GameStatistics.addKillByWeapon(WeaponParameters.WeaponType.SniperRifle);
		// addValue with an amount adds that amount, and without one adds 1: 20 + 1 = 21 headshots.
		GameStatistics.addValue("headshots", 20);
		GameStatistics.addValue("headshots");
		TextWriter stdout = Console.Out;
		StringWriter screen = new StringWriter();
		Console.SetOut(screen);
		GameStatistics.reportAcievements();
		Console.SetOut(stdout);
		Assert.Contains("ReportAchievement(ach_first_blood, 100)", screen.ToString());
		Assert.Contains("ReportAchievement(ach_marksman, 42)", screen.ToString());
		// Only achievements with progress are reported, so one with none is left out entirely.
		Assert.DoesNotContain("ach_heli_hunter", screen.ToString());
		// Saves at once instead of waiting for the delayed write before the reset.
		save.Save();

		EngineHost.Reset();
		save = Boot();
		Assert.Equal(2, save.GetLocationCurrentMissionIndex("bindad", MissionData.Type.Base));
		Assert.Equal(1, save.GetLocationCurrentMissionIndex("bindad", MissionData.Type.Arcade));
		// A location that was never played reads 0.
		Assert.Equal(0, save.GetLocationCurrentMissionIndex("khan_airfield", MissionData.Type.Base));
		Assert.Equal(5, save.GetArcadeStatsForLocation("bindad", "kills"));
		Assert.Equal(1200, save.GetArcadeScores("bindad"));
		Assert.Equal(0.25f, save.GetArcadeHealth("bindad"));
		Assert.True(save.GetArcadeResetFlag("bindad"));
		Assert.Equal(1, save.currentChapter);
		Assert.True(save.IsEliteMissionPassed(0, "bindad"));
		Assert.False(save.bossMissionPassedForThisChapter);
		Assert.Equal(local, save.lastDailyDealTime);
		Assert.Equal(DateTimeKind.Local, save.lastDailyDealTime.Kind);
		Assert.Equal(utc, save.lastDateGameLaunch);
		Assert.Equal(DateTimeKind.Utc, save.lastDateGameLaunch.Kind);
		Assert.Equal(1, save.gameStatistics.getStatisticValue("kills"));
		Assert.Equal(1, save.gameStatistics.getStatisticValue("kills_sniperrifle"));
		Assert.Equal(21, save.gameStatistics.getStatisticValue("headshots"));

		// Clears bindad's arcade index, stats, score and flag, but keeps its base progress at 2.
		save.resetArcadeForLocation("bindad");
		Assert.Equal(0, save.GetLocationCurrentMissionIndex("bindad", MissionData.Type.Arcade));
		Assert.Equal(2, save.GetLocationCurrentMissionIndex("bindad", MissionData.Type.Base));
		Assert.Equal(0, save.GetArcadeStatsForLocation("bindad", "kills"));
		Assert.Equal(0, save.GetArcadeScores("bindad"));
		Assert.False(save.GetArcadeResetFlag("bindad"));
	}
}

/*
 * Tests the in-level powers and effects in an arcade Bindad mission: the airstrike, the medikit,
 * supply box drops, camera field-of-view changes, hit feedback, music, and the enemy shot sound.
 * Buttons are found by name and tapped, and a frame is run so the tap takes effect. Health is read
 * as the player model's ratio.
 */
using System.Reflection;
using UnityEngine;

namespace Game.Tests;

using Xunit;

public class PowersTests
{
	private static SaveManager Level(string wave = "wave_bindad_m1_1")
	{
		return MissionTests.Play("missionType='arcade'", wave);
	}

	private static UIButton Tap(string name)
	{
		UIButton button = GameObject.Find(name).GetComponent<UIButton>();
		button.Tap();
		// One frame after the tap lets the button's handler run before the caller inspects the
		// button.
		EngineHost.RunFrame();
		return button;
	}

	private static float Health()
	{
		return ((PlayerModelBehaviour)Object.FindObjectOfType(typeof(PlayerModelBehaviour))).HealthRatio;
	}

	[Fact]
	public void AnAirstrikeKillsTheWaveAndFreesItsButton()
	{
		SaveManager save = Level();
		EngineHost.RunSeconds(3f);
		UIButton button = Tap("Airstrike_Small");
		// The button stays disabled while the strike runs and is enabled again by 15 s.
		Assert.False(button.controlIsEnabled);
		EngineHost.RunSeconds(12f);
		// At least the wave's two soldiers are counted as grenade kills.
		Assert.True(save.gameStatistics.getStatisticValue("kills_grenade") >= 2);
		Assert.True(button.controlIsEnabled);
	}

	// a second tap while one works uses nothing
	[Theory]
	[InlineData(5, 1)]
	[InlineData(0, 0)]
	public void AMedikitHealsOverTimeAndIsBoughtWhenNoneIsLeft(int hard, int bought)
	{
		SaveManager save = Level("wave_bindad_m2_2");
		// Takes two medikits away, leaving none, so the first tap has to buy one.
		save.inventory.AddItem("medikit_01", -2);
		save.hardCurrency = hard;
		int soft = save.softCurrency;
		GameObject.Find("Player").SendMessage("OnHit", 50f);
		Tap("Medikit");
		Tap("Medikit");
		// With 5 gold, one medikit is bought for 150 cash and used; with none, nothing is bought.
		// The second tap costs nothing either way.
		Assert.Equal(soft - 150 * bought, save.softCurrency);
		Assert.Equal(0, save.inventory.GetItemQuantity("medikit_01"));
		EngineHost.RunSeconds(1f);
		// The hit leaves health at 0.5. One second into a heal it lies between 0.55 and 0.65, and
		// after 5 s it reaches 1.0. Without a purchase it stays at 0.5.
		Assert.InRange(Health(), 0.5f + 0.05f * bought, 0.5f + 0.15f * bought);
		EngineHost.RunSeconds(4f);
		Assert.Equal(0.5f + 0.5f * bought, Health(), 3);
	}

	[Fact]
	public void ADroppedBoxAutodestructsAndAShotOneGivesItsPowerup()
	{
		SaveManager save = Level();
		foreach (PowerupItem powerup in Config.Instance.Powerups.Items)
			powerup.Probability = powerup.Id == "powerup_money" ? 1f : 0f;
		ESDManager drops = (ESDManager)Object.FindObjectOfType(typeof(ESDManager));
		drops.DropBox();
		GameObject box = GameObject.Find("SupplyBox(Clone)");
		// By 12.1 s the unshot box has destroyed itself.
		EngineHost.RunSeconds(12.1f);
		Assert.True(box == null);
		drops.DropBox();
		int soft = save.softCurrency;
		GameObject.Find("Player").SendMessage("Shoot", GameObject.Find("SupplyBox(Clone)").transform.position);
		// The shot pays 100 cash at once, before any frame runs.
		Assert.Equal(soft + 100, save.softCurrency);
	}

	[Fact]
	public void TheCameraReachesItsFieldOfViewInItsTime()
	{
		Level();
		EngineHost.RunFrame();
		CameraController.Instance.SetFOV(30f, 1f);
		EngineHost.RunSeconds(0.5f);
		// 30° over 1 s is 45° halfway, so from 60° the view changes linearly.
		Assert.Equal(45f, Camera.main.fieldOfView, 1);
		EngineHost.RunSeconds(0.5f);
		Assert.Equal(30f, Camera.main.fieldOfView, 3);
		CameraController.Instance.SetShift(Vector3.forward);
		CameraController.Instance.StarCameraFOVShiftChange(1f);
		EngineHost.RunSeconds(0.5f);
		// A shift change on its own leaves the field of view at 30°.
		Assert.Equal(30f, Camera.main.fieldOfView, 3);
	}

	[Fact]
	public void AHitShowsTheDamageAndTheHealthBarOfTheSoldierUnderTheAim()
	{
		Level("wave_bindad_m2_2");
		EngineHost.RunSeconds(6f);
		Transform body = GameObject.Find("boss_1").transform.Find("Soldier(Clone)/Body");
		GameObject.Find("Player").SendMessage("Shoot", body.GetComponent<Collider>().bounds.center);
		EngineHost.RunFrame();
		Assert.Equal("-100", GameObject.Find("Message").GetComponent<SpriteText>().Text);
		// m_visible is private, so it is read through reflection.
		Assert.True((bool)typeof(HealthBarGUI).GetField("m_visible", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(body.GetComponent<HealthBarGUI>()));
	}

	[Fact]
	public void MusicSwitchedOnAgainPlaysAtItsVolumeAndASoldiersShotIsHeard()
	{
		MissionTests.Play(null);
		AudioSource music = GameObject.Find("music_0").GetComponent<AudioSource>();
		ScaleformMovie.active.SendCommand("setting", "music off");
		EngineHost.RunSeconds(1f);
		Assert.Equal(0f, music.volume);
		ScaleformMovie.active.SendCommand("setting", "music on");
		EngineHost.RunSeconds(1f);
		Assert.True(music.isPlaying && music.volume == 1f);

		Level();
		AudioClip shot = EnemiesManager.Instance.Data.ShotSound;
		// Waits up to 300 frames for any AudioSource playing the enemy's shot clip.
		for (int i = 0; i < 300 && !System.Array.Exists((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource)), a => a.clip == shot && a.isPlaying); i++)
			EngineHost.RunFrame();
		Assert.Contains((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource)), a => a.clip == shot && a.isPlaying);
	}
}

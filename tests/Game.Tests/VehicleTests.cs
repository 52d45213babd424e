/*
 * Plays khan_airfield's first wave, which has a jeep, a tank and a helicopter. The console log is
 * captured with debug output on. The tests check vehicle hits on the player, destruction by shots
 * or by a direct heavy hit, and the helicopter leaving and coming back in arcade. In base, they
 * check the jeep stopping once its driver is shot and the tank leaving. Dispose restores the
 * console writer and the debug flag after each test.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

namespace Game.Tests;

using Xunit;

public class VehicleTests : IDisposable
{
	/// <summary>
	/// Static, so the static Play and the tests share the log of the latest run.
	/// </summary>
	private static StringWriter s_log;
	private readonly TextWriter m_stdout = Console.Out;
	private readonly bool m_debugBuild = Debug.isDebugBuild;

	public void Dispose()
	{
		Console.SetOut(m_stdout);
		Debug.isDebugBuild = m_debugBuild;
	}

	// khan_airfield's first wave: a jeep, a tank 3 s later, a helicopter 6 s later
	private static void Play(string type, float seconds)
	{
		TestEngine.Fresh();
		Scenes.Register();
		EngineHost.LoadLevel(Scenes.INTRO);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml("<mission location_id='khan_airfield' missionType='" + type + "'><waves><wave name='wave_khan_airfield_m1_1'/></waves>"
			+ "<reward_kill_vehicle soft='30'/><reward_kill_heli soft='50'/></mission>");
		GameplayManager.CurrentMission = new MissionData(doc.DocumentElement);
		Console.SetOut(s_log = new StringWriter());
		// Debug output is switched on so the vehicle log lines the tests look for get printed.
		Debug.isDebugBuild = true;
		EngineHost.LoadLevel("Level_KhanAirfield");
		EngineHost.RunSeconds(seconds);
	}

	private static void Shoot(string name)
	{
		GameObject.Find("Player").SendMessage("Shoot", GameObject.Find(name).GetComponent<Collider>().bounds.center);
	}

	// as an airstrike hits: through the hull
	private static void Strike(string name)
	{
		GameObject.Find(name).GetComponent<EnemyTargetBehaviour>().onHit(new HitParametersObject { damage = 1000f });
	}

	[Fact]
	public void EachVehicleHitsThePlayerAndShotsOrAnAirstrikeDestroyIt()
	{
		Play("arcade", 11f);
		int soft = SaveManager.Instance.softCurrency;
		// By 11 s the log holds player hits of 1, 2 and 5.
		foreach (string damage in new string[] { "-1,", "-2,", "-5," })
			Assert.Contains("Player hit: " + damage, s_log.ToString());
		Shoot("jeep_1");
		Shoot("jeep_1");
		Strike("tank_1");
		EngineHost.RunSeconds(15f);
		// its time up, the helicopter flies away; the arcade's wave again sends it from its path's start
		Assert.Contains("helicopter_1 flies away", s_log.ToString());
		Assert.Null(GameObject.Find("helicopter_1"));
		EngineHost.RunSeconds(6f);
		Assert.Equal(GameObject.Find("HeliPath").transform.position, GameObject.Find("helicopter_1").transform.position);
		Shoot("helicopter_1");
		Shoot("helicopter_1");
		// Two ground vehicles at 30 each, plus the helicopter at 50.
		Assert.Equal(soft + 2 * 30 + 50, SaveManager.Instance.softCurrency);
	}

	[Fact]
	public void ADriverHitStopsTheJeepAndATankLeavesAfterItsShots()
	{
		Play("base", 3f);
		Shoot("Driver");
		Assert.Contains("Driver hit (Body), health", s_log.ToString());
		Shoot("Driver");
		EngineHost.RunSeconds(5f);
		Transform jeep = GameObject.Find("jeep_1").transform;
		Vector3 stopped = jeep.position;
		Strike("helicopter_1");
		EngineHost.RunSeconds(1f);
		// With its driver shot twice, the jeep stays put beyond z 40 while the helicopter is
		// struck.
		Assert.True(stopped == jeep.position && stopped.z > 40f);
		Strike("jeep_1");
		EngineHost.RunSeconds(20f);
		// two rounds of three shots within its shooting time
		Assert.Equal(7, s_log.ToString().Split("tank_1 fires").Length);
		Assert.Contains("tank_1 leaves", s_log.ToString());
	}
}

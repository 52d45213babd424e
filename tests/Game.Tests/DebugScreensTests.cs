/*
 * Drives the test scene's debug buttons through the engine host and checks their results. One
 * button asks a local SNTP server for the time and must print the true time to the console. A
 * mission button must load its location's level and make that mission current. A second test runs
 * an ActionTimer and two Autodestruct objects against simulated time. It checks that the timer
 * calls its method once at one second, and that only the object asked to detach its children
 * leaves its child alive.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Game.Tests;

using Xunit;

public class DebugScreensTests
{
	[Fact]
	public void SntpButtonShowsTheServersTimeAndAMissionButtonStartsItsLevel()
	{
		TestEngine.Fresh();
		Scenes.Register();
		EngineHost.LoadLevel(Scenes.TEST);
		SntpServer server = new SntpServer();
		// Start(0) takes any free port and returns it. The address goes into this environment
		// variable before the click and is cleared afterwards, so later tests never see a stopped
		// server.
		System.Environment.SetEnvironmentVariable(SNTP_Test_Script.SERVER_SETTING, "127.0.0.1:" + server.Start(0));
		TextWriter console = Console.Out;
		StringWriter screen = new StringWriter();
		// Console output is captured because the GUI line is the only visible result. The real
		// writer is put back before the asserts run.
		Console.SetOut(screen);
		EngineHost.Click("RequestTrueLocalTime");
		// Polls for up to 200 frames 50 ms apart, about 10 s, because the answer arrives
		// asynchronously. The loop stops as soon as the line appears.
		for (int i = 0; i < 200 && !screen.ToString().Contains("gui: True time: "); i++, Thread.Sleep(50))
			EngineHost.RunFrame();
		Console.SetOut(console);
		System.Environment.SetEnvironmentVariable(SNTP_Test_Script.SERVER_SETTING, null);
		server.Stop();
		Assert.Contains("gui: True time: ", screen.ToString());
		// Exactly one answer shows that the click sent a single request.
		Assert.Equal(1, server.Answered);

		// Takes the first arcade mission of khan_airfield and looks up its level before the click,
		// so the assert compares against the configuration.
		MissionData mission = Config.Instance.GetMissions("khan_airfield", MissionData.Type.Arcade)[0];
		string level = Config.Instance.GetLocation(mission.LocationId).LevelToLoad;
		EngineHost.Click(mission.IdString);
		EngineHost.RunSeconds(0.1f);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Same(mission, GameplayManager.CurrentMission);
	}

	[Fact]
	public void ActionTimerCallsOnceAtItsTimeAndAutodestructDetachesChildrenWhenAsked()
	{
		TestEngine.Fresh();
		Counter counter = new GameObject("target").AddComponent<Counter>();
		ActionTimer timer = new GameObject("timer").AddComponent<ActionTimer>();
		timer.m_time = 1f;
		timer.m_object = counter.gameObject;
		timer.m_method = "Count";
		// kept's parent autodestructs with detaching on and lost's with it off. Both parents are
		// named doomed and live 1 s, the same as the timer.
		Transform kept = Doomed(true), lost = Doomed(false);
		// At 0.9 s nothing has fired yet. The next 0.2 s crosses the 1 s mark for the timer and
		// both autodestructs.
		EngineHost.RunSeconds(0.9f);
		Assert.Equal(0, counter.calls);
		Assert.True(lost != null && kept.parent != null);
		EngineHost.RunSeconds(0.2f);
		Assert.Equal(1, counter.calls);
		// Unity's overloaded == makes a destroyed object compare equal to null, which is how
		// lost's destruction shows.
		Assert.True(GameObject.Find("doomed") == null && lost == null);
		Assert.True(kept != null && kept.parent == null);
		// Two more seconds show that the timer does not fire again.
		EngineHost.RunSeconds(2f);
		Assert.Equal(1, counter.calls);
	}

	private static Transform Doomed(bool detach)
	{
		Autodestruct doomed = new GameObject("doomed").AddComponent<Autodestruct>();
		doomed.m_time = 1f;
		doomed.m_detachChildren = detach;
		Transform child = new GameObject("child").transform;
		child.parent = doomed.transform;
		return child;
	}

	/// <summary>
	/// The timer is given only the method name "Count". calls records how often it ran.
	/// </summary>
	private class Counter : MonoBehaviour
	{
		public int calls;

		private void Count()
		{
			calls++;
		}
	}
}

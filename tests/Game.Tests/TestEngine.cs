using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests that use it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestEngine
{
	/// <summary>
	/// Empties the engine's world and points the save folder at a new empty directory.
	/// </summary>
	public static string Fresh()
	{
		EngineHost.Reset();
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		System.Environment.SetEnvironmentVariable("GAME_DATA_PATH", dir);
		return dir;
	}
}

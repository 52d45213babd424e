/*
 * Boots into the intro scene from a fresh engine and allows up to ten frames for the game to move
 * on to the menu, leaving a Menu and no Intro behind.
 */
using UnityEngine;

namespace Game.Tests;

using Xunit;

public class BootTests
{
	[Fact]
	public void BootScenePlaysTheIntroAndLoadsTheMenu()
	{
		TestEngine.Fresh();
		Scenes.Register();
		EngineHost.LoadLevel(Scenes.INTRO);
		Assert.Equal(Scenes.INTRO, Application.loadedLevelName);
		for (int i = 0; i < 10 && Application.loadedLevelName != Scenes.MENU; i++)
			EngineHost.RunFrame();
		Assert.Equal(Scenes.MENU, Application.loadedLevelName);
		Assert.NotNull(Object.FindObjectOfType(typeof(Menu)));
		Assert.Null(Object.FindObjectOfType(typeof(Intro)));
	}
}

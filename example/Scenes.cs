using UnityEngine;

/// <summary>
/// The engine's part of each scene: the objects that the scene file would hold and that the code
/// finds, looks up or is handed.
/// </summary>
public static class Scenes
{
	public const string INTRO = "Intro";
	public const string MENU = "Menu";

	public static void Register()
	{
		EngineHost.RegisterScene(INTRO, BuildIntro);
		EngineHost.RegisterScene(MENU, BuildMenu);
	}

	private static void BuildIntro()
	{
		new GameObject("Config").AddComponent<Config>();
		new GameObject("TextManager").AddComponent<TextManager>();
		new GameObject("SaveManager").AddComponent<SaveManager>();
		MusicController music = new GameObject("MusicController").AddComponent<MusicController>();
		music.m_sources = new AudioClip[] { Clip("music_menu"), Clip("music_game") };
		new GameObject("MenuSounds").AddComponent<MenuSounds>();
		new GameObject("QualitySetter").AddComponent<QualitySetter>();
		new GameObject("ZenmetorAdIntegration").AddComponent<Zenmetor.Burstly.Burstly>();
		new GameObject("Intro").AddComponent<Intro>();
	}

	/// <summary>
	/// A blank one-second clip in place of the scene's sound asset.
	/// </summary>
	private static AudioClip Clip(string name)
	{
		return AudioClip.Create(name, 44100, 1, 44100, false, false);
	}

	private static void BuildMenu()
	{
		GameObject camera = new GameObject("MenuCamera");
		camera.AddComponent<Camera>();
		PixelPerfectCamera pixelCamera = camera.AddComponent<PixelPerfectCamera>();
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<ScaleformMovie>();
		menu.AddComponent<Menu>().m_PCamera = pixelCamera;
	}
}

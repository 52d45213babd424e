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
		new GameObject("MusicController").AddComponent<MusicController>();
		new GameObject("MenuSounds").AddComponent<MenuSounds>();
		new GameObject("QualitySetter").AddComponent<QualitySetter>();
		new GameObject("ZenmetorAdIntegration").AddComponent<Zenmetor.Burstly.Burstly>();
		new GameObject("Intro").AddComponent<Intro>();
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

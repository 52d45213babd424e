using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part of each scene: the objects that the scene file would hold and that the code
/// finds, looks up or is handed.
/// </summary>
public static class Scenes
{
	public const string INTRO = "Intro";
	public const string MENU = "Menu";
	public const string TEST = "Test";

	public static void Register()
	{
		EngineHost.RegisterScene(INTRO, BuildIntro);
		EngineHost.RegisterScene(MENU, BuildMenu);
		EngineHost.RegisterScene(TEST, BuildTest);
	}

	private static void BuildIntro()
	{
		BuildServices();
		new GameObject("Intro").AddComponent<Intro>();
	}

	/// <summary>
	/// The objects that the boot scene's code keeps.
	/// </summary>
	private static void BuildServices()
	{
		new GameObject("Config").AddComponent<Config>();
		new GameObject("TextManager").AddComponent<TextManager>();
		new GameObject("SaveManager").AddComponent<SaveManager>();
		MusicController music = new GameObject("MusicController").AddComponent<MusicController>();
		music.m_sources = new AudioClip[] { Clip("music_menu"), Clip("music_game") };
		MenuSounds sounds = new GameObject("MenuSounds").AddComponent<MenuSounds>();
		foreach (FieldInfo f in typeof(MenuSounds).GetFields())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(sounds, Clip(f.Name));
		sounds.IntroVoiceovers = new AudioClip[0];
		new GameObject("QualitySetter").AddComponent<QualitySetter>();
		Object.DontDestroyOnLoad(new GameObject("ZenmetorAdIntegration").AddComponent<Zenmetor.Burstly.Burstly>());
	}

	/// <summary>
	/// The debug screens.
	/// </summary>
	private static void BuildTest()
	{
		BuildServices();
		GameObject panels = new GameObject("TestPanels");
		foreach (System.Type panel in new System.Type[] { typeof(Main_Test_Script), typeof(Mission_Test_Script), typeof(arcade_Test_Script), typeof(Missions_Test_Script), typeof(Weapons_Test_Script), typeof(Weapon_Test_script), typeof(DLC_Test_Script), typeof(IAP_Test_Script), typeof(Facebook_Test_Script), typeof(SNTP_Test_Script), typeof(TestWeaponInfoManager) })
			panels.AddComponent(panel);
		GameObject movie = new GameObject("TestMovie");
		movie.AddComponent<Scaleform_Test_Script>();
		GameObject model = new GameObject("WeaponModel");
		model.AddComponent<Rotator>();
		movie.AddComponent<MenuTest>().m_model = model;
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
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographic = true;
		PixelPerfectCamera pixelCamera = camera.AddComponent<PixelPerfectCamera>();
		GameObject map = new GameObject("MapBackground");
		map.AddComponent<MenuBG_SizeScript>();
		GameObject menuObject = new GameObject("Menu");
		menuObject.AddComponent<ScaleformMovie>();
		Menu menu = menuObject.AddComponent<Menu>();
		menu.m_PCamera = pixelCamera;
		menu.m_mapBackgroundTr = map.transform;
		GameObject button = new GameObject("OpenFeintButton");
		button.AddComponent<UIButton>();
		UIButtonDelegate openFeint = button.AddComponent<UIButtonDelegate>();
		openFeint.m_scriptToInvoke = menu;
		openFeint.m_invokeMethod = "OnOpenfeintPressed";
	}
}

/*
 * Builds every scene's objects in code and registers one builder per scene name with EngineHost,
 * with level scenes registered once for each location in the config resource. Builders create
 * GameObjects, add components and fill their fields, often by reflection, using blank audio clips
 * and objects from EngineHost.Asset. Order inside a builder matters: resources are set before the
 * objects that load them, Powers runs after the main camera and the Player exist, and Vehicles
 * runs after the EnemiesManager component is added. Several objects are built inactive and
 * switched on only once their fields and children are in place.
 */
using System.Reflection;
using System.Xml;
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
		XmlDocument config = new XmlDocument();
		config.LoadXml(((TextAsset)Resources.Load("config")).text);
		// Every location element anywhere in the config registers BuildLevel under its
		// level_to_load name, so all levels share one builder; two locations naming the same level
		// register that name twice.
		foreach (XmlElement location in config.SelectNodes("//location"))
			EngineHost.RegisterScene(location.GetAttribute("level_to_load"), BuildLevel);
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
		// Both music slots get blank clips.
		MusicController music = new GameObject("MusicController").AddComponent<MusicController>();
		music.m_sources = new AudioClip[] { Clip("music_menu"), Clip("music_game") };
		MenuSounds sounds = new GameObject("MenuSounds").AddComponent<MenuSounds>();
		// Every public AudioClip field of MenuSounds gets a blank clip named after the field;
		// array fields are not covered, so the voiceover array is set on its own.
		foreach (FieldInfo f in typeof(MenuSounds).GetFields())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(sounds, Clip(f.Name));
		sounds.IntroVoiceovers = new AudioClip[0];
		new GameObject("QualitySetter").AddComponent<QualitySetter>();
		// This is the only object marked here to survive scene loads; the other services are
		// rebuilt by every builder that calls BuildServices.
		Object.DontDestroyOnLoad(new GameObject("ZenmetorAdIntegration").AddComponent<Zenmetor.Burstly.Burstly>());
	}

	/// <summary>
	/// The debug screens.
	/// </summary>
	private static void BuildTest()
	{
		BuildServices();
		GameObject panels = new GameObject("TestPanels");
		// All the test panels are components on one shared object.
		foreach (System.Type panel in new System.Type[] { typeof(Main_Test_Script), typeof(Mission_Test_Script), typeof(arcade_Test_Script), typeof(Missions_Test_Script), typeof(Weapons_Test_Script), typeof(Weapon_Test_script), typeof(DLC_Test_Script), typeof(IAP_Test_Script), typeof(Facebook_Test_Script), typeof(SNTP_Test_Script), typeof(TestWeaponInfoManager) })
			panels.AddComponent(panel);
		GameObject movie = new GameObject("TestMovie");
		movie.AddComponent<Scaleform_Test_Script>();
		GameObject model = new GameObject("WeaponModel");
		model.AddComponent<Rotator>();
		// m_model is assigned after AddComponent returns, so it is still unset while that
		// component's Awake runs.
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
		// Tagged MainCamera so that Camera.main finds it.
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
		// The delegate calls its method by name, so renaming OnOpenfeintPressed on Menu requires
		// changing this string too.
		UIButtonDelegate openFeint = button.AddComponent<UIButtonDelegate>();
		openFeint.m_scriptToInvoke = menu;
		openFeint.m_invokeMethod = "OnOpenfeintPressed";
	}

	/// <summary>
	/// A level: the assets the code loads, the ground, a cover, the paths the waves name, the player
	/// and its camera, and the mission's managers. Enemies come from +z.
	/// </summary>
	private static void BuildLevel()
	{
		EnemiesManagerData enemies = new EnemiesManagerData();
		// Fills every public non-string field of EnemiesManagerData: AudioClip fields get a blank
		// clip, AudioClip[] fields a one-clip array, and all others an asset object named after
		// the field. A field type that cannot hold a GameObject makes SetValue throw
		// ArgumentException. String fields keep their defaults.
		foreach (FieldInfo f in typeof(EnemiesManagerData).GetFields())
			if (f.FieldType != typeof(string))
				f.SetValue(enemies, f.FieldType == typeof(AudioClip) ? Clip(f.Name) : f.FieldType == typeof(AudioClip[]) ? new AudioClip[] { Clip(f.Name) } : Prefab(f.Name));
		// Replaces the loop's Shadow and Ragdoll objects with ones that carry these components.
		enemies.ShadowPrefab = Prefab("Shadow", typeof(Renderer), typeof(EnemyShadow));
		enemies.RagdollPrefab = Prefab("Ragdoll", typeof(Rigidbody), typeof(RagdollCollider));
		// Set before the player component is added below, whose Awake loads a resource named
		// PlayerData.
		EngineHost.SetResource("EnemiesManagerData", enemies);
		EngineHost.SetResource("PlayerData", new PlayerData { m_hitSound = Clip("hit"), SoundWin = Clip("win"), SoundLose = Clip("lose") });
		EngineHost.SetResource("Enemies/Soldier", Soldier());
		foreach (string node in new string[] { "Above", "Center", "Side" })
			EngineHost.SetResource("NavigationNode_Cover_" + node, Prefab(node, typeof(NavigationNode)));

		GameObject ground = new GameObject("Ground");
		ground.AddComponent<Collider>();
		// A flat 200 by 200 slab centred half a unit below y = 0, the height at which the nodes
		// and the player are placed.
		ground.transform.position = new Vector3(0f, -0.5f, 0f);
		ground.transform.localScale = new Vector3(200f, 1f, 200f);
		GameObject cover = new GameObject("Sandbags");
		cover.tag = "Cover";
		cover.transform.position = new Vector3(5f, 0f, 33f);
		// The two paths mirror each other through the sign of side.
		Path("PathLeft", -1f);
		Path("PathRight", 1f);

		GameObject player = new GameObject("Player");
		// Shoot's raycast excludes this layer, so the player's shots pass through its own
		// collider.
		player.layer = LayerMask.NameToLayer("Player");
		player.AddComponent<CapsuleCollider>().center = Vector3.up;
		player.AddComponent<AudioSource>();
		player.AddComponent<LowHealthBeep>();
		GameObject target = new GameObject("Target");
		// As a child placed 1.2 units above the player's origin, the target point moves with the
		// player.
		target.transform.parent = player.transform;
		target.transform.localPosition = Vector3.up * 1.2f;
		// m_target is assigned after AddComponent returns, so it is unset while Awake runs.
		player.AddComponent<PlayerModelBehaviour>().m_target = target.transform;
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		// Eye height is 1.6; Powers later moves this camera under a rig at the same position.
		camera.transform.position = new Vector3(0f, 1.6f, 0f);
		camera.AddComponent<Camera>();
		camera.AddComponent<WelsatraCharacterCamera>();
		camera.AddComponent<CameraQuake>();
		AudioSource beep = new GameObject("BeepMusic").AddComponent<AudioSource>();
		beep.playOnAwake = false;
		beep.clip = Clip("beep");

		GameObject gameplay = new GameObject("Gameplay");
		gameplay.AddComponent<AudioSource>();
		gameplay.AddComponent<EnemiesManager>().m_wavesFilename = "Waves";
		gameplay.AddComponent<GameplayManager>();
		// Powers needs Camera.main and the Player object built above, and Vehicles reads
		// EnemiesManager.Instance, so both calls come last.
		Powers();
		Vehicles();
	}

	/// <summary>
	/// HUD buttons (named by their assets), airstrike, supply drops, camera rig, HUD helpers, sounds.
	/// </summary>
	private static void Powers()
	{
		// Item ids starting with medikit get MedikitScript and all others AirstrikeScript, and the
		// cast requires both to derive from UseableButton. Each button is built inactive so that
		// its item, slot and medikit rates are set before activation.
		foreach (UseableItem item in Config.Instance.Useable.Items)
		{
			bool medikit = item.Id.StartsWith("medikit");
			UseableButton button = (UseableButton)Inactive(item.AssetFilename, medikit ? typeof(MedikitScript) : typeof(AirstrikeScript));
			// Every button gets a SpriteText child named Value.
			new GameObject("Value").AddComponent<SpriteText>().transform.parent = button.transform;
			button.item = item;
			button.Group = item.HudSlot;
			button.m_autoPurchasable = true;
			if (medikit)
			{
				((MedikitScript)button).cures_health_percent = 50f;
				((MedikitScript)button).percent_per_second = 10f;
			}
			button.gameObject.SetActive(true);
		}
		GameObject explosion = Prefab("Explosion", typeof(Explosion), typeof(Autodestruct));
		explosion.GetComponent<Autodestruct>().m_time = 2f;
		// Built inactive so that all its settings are in place before it is switched on.
		FakeStrike strike = (FakeStrike)Inactive("FakeStrike", typeof(FakeStrike), typeof(AudioSource));
		strike.m_explosionPrefab = explosion.GetComponent<Explosion>();
		strike.m_initialDelay = 2f;
		strike.m_wavesCount = 3;
		strike.m_timeBetweenWaves = 1.5f;
		strike.m_explosionsCount = 4;
		strike.m_explosionDamage = 60f;
		strike.m_explosionRadius = 10f;
		strike.m_explosionsPeriod = 0.3f;
		strike.m_massiveDamageAmount = 100f;
		strike.m_aircraftSound = Clip("aircraft");
		strike.m_explosionSound = Clip("explosion");
		strike.gameObject.SetActive(true);
		AirstrikePoints points = new GameObject("AirstrikePoints").AddComponent<AirstrikePoints>();
		points.airstrikePlaneObject = new GameObject("AirstrikePlane");
		points.airstrikePlaneObject.AddComponent<AudioSource>();
		// Eight points in a 2 by 4 grid: x is -6 or 6 by parity, and z steps by 10 from 30. For
		// example, i = 5 gives x = 1 * 12 - 6 = 6 and z = 30 + 2 * 10 = 50.
		for (int i = 0; i < 8; i++)
		{
			Transform point = new GameObject("StrikePoint" + i).AddComponent<FakeStrikePoint>().transform;
			point.parent = points.transform;
			point.position = new Vector3(i % 2 * 12f - 6f, 0f, 30f + i / 2 * 10f);
		}

		// Three drop points at x = -6, 0 and 6, half a unit up and 20 units ahead.
		for (int i = 0; i < 3; i++)
			new GameObject("DropPoint" + i).AddComponent<DropPoint>().transform.position = new Vector3(i * 6f - 6f, 0.5f, 20f);
		ESDManager drops = (ESDManager)Inactive("ESDManager", typeof(ESDManager), typeof(AudioSource));
		// drops.audio is the AudioSource that Inactive added as the second type.
		drops.audio.playOnAwake = false;
		drops.audio.clip = Clip("box_fall");
		drops.Box = Prefab("SupplyBox", typeof(Animation), typeof(Collider));
		drops.Box.animation.AddClip(new AnimationClip { length = 1f }, "BoxFall");
		drops.autodestroyedBox = Prefab("BoxAutodestroyed", typeof(Autodestruct), typeof(Renderer), typeof(Blinker));
		drops.destroyedBox = Prefab("BoxDestroyed", typeof(Autodestruct));
		drops.gameObject.SetActive(true);

		Transform camera = Camera.main.transform;
		GameObject rig = new GameObject("CameraRig");
		// The rig starts at the camera's position, so after parenting the camera's local position
		// is zero.
		rig.transform.position = camera.position;
		camera.parent = rig.transform;
		rig.AddComponent<CameraController>();
		CameraQuake quake = camera.GetComponent<CameraQuake>();
		quake.m_lightDamageAnimations = new Animation[] { rig.AddComponent<Animation>() };
		quake.m_animationPrefix = "quake";
		quake.m_animationsCount = 1;
		// Prefix quake with a count of 1 names the single clip quake0, which is added here to the
		// rig's animation.
		rig.animation.AddClip(new AnimationClip { length = 0.3f }, "quake0");
		// As a child of Player, FlashLight receives the Flash message that Shoot broadcasts
		// through the player's hierarchy.
		new GameObject("FlashLight").AddComponent<FlashLight>().transform.parent = GameObject.Find("Player").transform;

		EngineHost.SetResource("Art/Prefabs/PowerUps/LaserFlare_Prefab", Prefab("LaserFlare", typeof(SpriteRenderer)));
		GameObject hud = new GameObject("HUD");
		EnemiesMarkers markers = hud.AddComponent<EnemiesMarkers>();
		// All three marker kinds share one 32 by 32 texture.
		markers.shotingMarkerTexture = markers.hittingMarkerTexture = markers.grenadeMarkerTexture = new Texture2D(32, 32);
		hud.AddComponent<EnemiesHealthBars>();
		hud.AddComponent<FPSCounterBehaviour>();
		hud.AddComponent<LaserFlareManager>();
		hud.AddComponent<AmbientRandom>().m_sounds = new AudioClip[] { Clip("ambient_1"), Clip("ambient_2") };
	}

	private static Component Inactive(string name, params System.Type[] types)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		foreach (System.Type type in types)
			go.AddComponent(type);
		// Returns the component of the first type, which callers cast to; the object stays
		// inactive until the caller activates it.
		return go.GetComponent(types[0]);
	}

	private static void Vehicles()
	{
		EnemiesManager manager = EnemiesManager.Instance;
		manager.m_jeepDestroyedPrefab = Prefab("JeepWreck");
		manager.m_tankDestroyedPrefab = Prefab("TankWreck");
		manager.m_heliDestroyedPrefab = Prefab("HeliWreck");
		// The three hit effects are one object, so the Autodestruct time set through the human one
		// applies to all three.
		manager.m_humanHitEffectPrefab = manager.m_machineHitEffectPrefab = manager.m_helicopterHitEffectPrefab = Prefab("HitEffect", typeof(Autodestruct));
		manager.m_humanHitEffectPrefab.GetComponent<Autodestruct>().m_time = 1f;
		EnemiesManagerData data = manager.Data;
		data.MuzzleFlashPrefab = Prefab("MuzzleFlash", typeof(Renderer), typeof(MuzzleFlash));
		data.HelicopterExplosionPrefab = Prefab("Explosion");
		data.MissileLaunchTextID = "MSG_MISSILE_LAUNCH";
		GameObject model = EngineHost.Asset("Jeep");
		Part(model, "Driver", 1.5f, 0.6f, 0.3f);
		Part(model, "Shooter", 2.4f, 0.8f, 0.3f);
		EngineHost.SetResource("Enemies/Jeep", new EnemyTypeDataJeep { m_model = new EnemyModelDataJeep { m_model = model } });
		model = EngineHost.Asset("Tank");
		// Nests Armor under the tank model, Gun under Armor and Fire under Gun.
		EngineHost.Asset("Fire", EngineHost.Asset("Gun", EngineHost.Asset("Armor", model.transform).transform).transform);
		foreach (string side in new string[] { "L", "R" })
		{
			EngineHost.Asset("Track_" + side, model.transform).AddComponent<Renderer>();
			// Each side gets a track and four wheels, for example Wheel_L0 to Wheel_L3.
			for (int i = 0; i < 4; i++)
				EngineHost.Asset("Wheel_" + side + i, model.transform).AddComponent<Renderer>();
		}
		EngineHost.SetResource("Enemies/Tank", new EnemyTypeDataTank { m_model = new EnemyModelDataTank { m_model = model } });
		model = EngineHost.Asset("Helicopter");
		EngineHost.Asset("Gun", model.transform);
		EngineHost.SetResource("Enemies/Helicopter", new EnemyTypeDataHelicopter { m_model = new EnemyModelDataHelicopter { m_model = model } });

		GameObject path = new GameObject("JeepPath");
		// Built inactive so that the path's components wake only after all nodes and links exist.
		path.SetActive(false);
		path.AddComponent<NavigationPath>();
		// A spawn node at (-30, 75) links to a walk node at (-14, 50), which links to a second
		// walk node at (-6, 28).
		NavigationNode node = Node(path, NavigationNode.NodeType.Walk, 0, -14f, 50f);
		Node(path, NavigationNode.NodeType.Spawn, 0, -30f, 75f).AddLinkedNode(node);
		node.AddLinkedNode(Node(path, NavigationNode.NodeType.Walk, 0, -6f, 28f));
		path.SetActive(true);
		GameObject dummy = Dummy(typeof(AnimatedTankPath), new Vector3(12f, 0f, 45f), "Animation_arrive", "Animation_leave");
		new GameObject("FX_BaseTank_Body_01").transform.parent = dummy.transform;
		new GameObject("FX_BaseTank_Turret_01").transform.parent = dummy.transform;
		// Dummy returns the inactive child; its parent path is the object to switch on.
		dummy.transform.parent.gameObject.SetActive(true);
		dummy = Dummy(typeof(AnimatedPath), new Vector3(-15f, 18f, 55f), "ani", "heli_death", "heli_fly_away");
		// The helicopter's first clip loops.
		dummy.animation["ani"].wrapMode = WrapMode.Loop;
		dummy.transform.parent.gameObject.SetActive(true);
	}

	// an inactive path facing away from the player; its dummy's clips last 5 s at speed 0.08
	private static GameObject Dummy(System.Type type, Vector3 position, params string[] clips)
	{
		GameObject path = new GameObject(type == typeof(AnimatedPath) ? "HeliPath" : "TankPath");
		path.SetActive(false);
		GameObject dummy = new GameObject("Dummy");
		dummy.transform.parent = path.transform;
		path.transform.position = position;
		path.transform.rotation = Quaternion.LookRotation(new Vector3(position.x, 0f, position.z));
		// Sets the component's public m_animatedDummy field by reflection; a type without that
		// public field makes GetField return null, and this line then throws
		// NullReferenceException.
		type.GetField("m_animatedDummy").SetValue(path.AddComponent(type), dummy);
		Animation animation = dummy.AddComponent<Animation>();
		foreach (string name in clips)
		{
			AnimationClip clip = new AnimationClip { length = 0.4f };
			clip.name = name;
			animation.AddClip(clip, name);
		}
		return dummy;
	}

	private static GameObject Prefab(string name, params System.Type[] components)
	{
		GameObject prefab = EngineHost.Asset(name);
		foreach (System.Type type in components)
			prefab.AddComponent(type);
		return prefab;
	}

	/// <summary>
	/// On the player's left (-1) or right (1): a walk node linked to two spawn nodes far off and to
	/// a medium and a far fire node.
	/// </summary>
	private static void Path(string name, float side)
	{
		GameObject root = new GameObject(name);
		root.SetActive(false);
		root.AddComponent<NavigationPath>();
		// For side -1 the nodes are: walk at (-6, 45), spawns at (-10, 60) and (-4, 62), and fire
		// nodes at (-4, 30) and (-9, 50). Side 1 mirrors these in x. Every other node links to the
		// walk node.
		NavigationNode walk = Node(root, NavigationNode.NodeType.Walk, 0, 6f * side, 45f);
		Node(root, NavigationNode.NodeType.Spawn, 0, 10f * side, 60f).AddLinkedNode(walk);
		Node(root, NavigationNode.NodeType.Spawn, 0, 4f * side, 62f).AddLinkedNode(walk);
		Node(root, NavigationNode.NodeType.Fire, NavigationNode.NodeDistanceType.Medium, 4f * side, 30f).AddLinkedNode(walk);
		Node(root, NavigationNode.NodeType.Fire, NavigationNode.NodeDistanceType.Far, 9f * side, 50f).AddLinkedNode(walk);
		root.SetActive(true);
	}

	private static NavigationNode Node(GameObject path, NavigationNode.NodeType type, NavigationNode.NodeDistanceType distance, float x, float z)
	{
		// Names each node after its path and the path's child count before parenting, giving
		// PathLeft0, PathLeft1 and so on in creation order.
		GameObject go = new GameObject(path.name + path.transform.childCount);
		go.transform.parent = path.transform;
		go.transform.position = new Vector3(x, 0f, z);
		NavigationNode node = go.AddComponent<NavigationNode>();
		node.m_nodeType = type;
		node.m_nodeDistanceType = distance;
		return node;
	}

	/// <summary>
	/// The general soldier, which the waves file refines. Its model's Body and Head are hit on the
	/// enemies' layer; it has hands, a rifle and a clip for each animation the model data names.
	/// </summary>
	private static EnemyTypeDataHuman Soldier()
	{
		GameObject model = EngineHost.Asset("Soldier");
		Animation animation = model.AddComponent<Animation>();
		EnemyModelDataHuman data = new EnemyModelDataHuman { m_model = model, m_weapon = EngineHost.Asset("Rifle") };
		// The body capsule is centred 1 unit up and is 1.2 tall; the head is 1.75 up and 0.3 tall.
		data.m_bodyParts = new GameObject[] { Part(model, "Body", 1f, 1.2f, 0.3f), Part(model, "Head", 1.75f, 0.3f, 0.15f) };
		EngineHost.Asset("LeftHand", model.transform);
		EngineHost.Asset("RightHand", model.transform);
		// Each public AnimationClip[] field gets a one-second clip named after the field minus its
		// first two characters, so a field m_run would get a clip run. The clip is added to the
		// model's Animation under that name and stored in the field as a one-element array.
		foreach (FieldInfo field in typeof(EnemyModelDataHuman).GetFields())
			if (field.FieldType == typeof(AnimationClip[]))
			{
				AnimationClip clip = new AnimationClip { length = 1f };
				clip.name = field.Name.Substring(2);
				animation.AddClip(clip, clip.name);
				field.SetValue(data, new AnimationClip[] { clip });
			}
		return new EnemyTypeDataHuman
		{
			m_model = data, m_health = 100f, m_trailType = BulletTrailsManager.ETrailType.Bullet,
			m_targetDistance = NavigationNode.NodeDistanceType.Medium, m_runSpeed = 4f, m_shotDamage = 3f, m_shotsCount = 3,
			m_clipSize = 9, m_bulletsPerSecond = 4f, m_aimDuration = 1.5f, m_checkDuration = 1.5f, m_reloadDuration = 2f,
			m_woundRecoverDuration = 1f, m_grenadeProbability = 0.2f, m_grenadeDamage = 15f, m_rocketFlyTime = 1.5f,
		};
	}

	private static GameObject Part(GameObject model, string name, float y, float height, float radius)
	{
		GameObject part = EngineHost.Asset(name, model.transform);
		// Parts go on the enemies' layer and get a capsule of the given height and radius,
		// positioned y units above the model's origin.
		part.layer = LayerMask.NameToLayer(Environment.LayerEnemies);
		part.transform.localPosition = new Vector3(0f, y, 0f);
		CapsuleCollider collider = part.AddComponent<CapsuleCollider>();
		collider.height = height;
		collider.radius = radius;
		return part;
	}
}

/*
 * Loads the game's static data once from two XML text assets in Resources, config and store, and
 * exposes it through a static Instance. Awake sets Instance, keeps the object across scene loads
 * and runs Parse. Parse builds the locations, the base and arcade mission tables keyed by location
 * id, the chapters, rewards, weapons, settings and store data, each from a fixed element name.
 * Other scripts read the parsed objects through getters. Nothing is reloaded, so every reader
 * depends on this Awake having run first.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class Config : MonoBehaviour
{
	/// <summary>
	/// Instance
	/// </summary>
	private static Config m_Instance;

	/// <summary>
	/// Locations
	/// </summary>
	private List<LocationData> m_locationsList;

	// PerLocation Missions
	// NOT LOCALIZABLE!
	private Dictionary<string, List<MissionData>> m_missionListPerLocationID;

	// Arcade missions
	private Dictionary<string, List<MissionData>> m_arcadeMissionListPerLocationID;

	/// <summary>
	/// First run reward
	/// </summary>
	private RewardData m_initialReward;
	private RewardData m_tutorialReward;

	/// <summary>
	/// Chapters 
	/// </summary>

	private List<ChapterData> m_chapterList;
	/// <summary>
	/// Weapons Parts 
	/// </summary>
	private CfgWeaponsPartsCollection m_weaponsPartsCollection;

	/// <summary>
	/// Weapons 
	/// </summary>
	private CfgWeaponsCollection m_weaponsCollection;

	/// <summary>
	/// Reputation bonus data 
	/// </summary>
	private ReputationBonusData m_reputationBonusData;

	/// <summary>
	/// Miscellaneous settings
	/// </summary>
	private CommonSettings m_commonSettings;

	/// <summary>
	/// Miscellaneous player settings
	/// </summary>
	private PlayerHitsReactionData m_playerHitsReactionData;

	/// <summary>
	/// Player's "body" (located in Player.prefab)
	/// </summary>
	private Outfit m_outfit;

	/// <summary>
	/// IAP Store
	/// </summary>
	private Store m_store;

	/// <summary>
	/// Misc Icons/Stuff in Store
	/// </summary>
	private Useable m_useable;

	/// <summary>
	/// IAP List
	/// </summary>
	private IAPCollection m_IAP_List;

	/// <summary>
	/// Content Packs
	/// </summary>
	private Packs m_packs;

	/// <summary>
	/// Daily Reward
	/// </summary>
	private DailyBonusConfig m_dailyBonusConfig;

	/// <summary>
	/// Initial Backpack
	/// </summary>
	private XmlNode m_initialBackpackNode;

	/// <summary>
	/// Initial Inventory
	/// </summary>
	private Inventory m_initialInventory;

	/// <summary>
	/// Initial Weapons instances
	/// </summary>
	private WeaponsInstancesCollection m_initialWeponsInstances;

	/// <summary>
	/// Achievements
	/// </summary>
	private AchievementsCollection m_achievementsCollection;
	
	/// <summary>
	/// Hints
	/// </summary>
	private HintsCollection m_hintsCollection;

	/// <summary>
	/// Powerups
	/// </summary>
	private PowerupsCollection m_powerupsCollection;
	
	/// <summary>
	/// Daily deal
	/// </summary>
	private DailyDeal m_DailyDeal;

	private XmlNode m_gserveConfigNode;
	
	private void Awake()
	{
		// Instance stays null until this Awake runs, so scripts reading Config.Instance earlier
		// get null.
		m_Instance = this;
		// The object survives scene loads, so the parsed data is still there after
		// Mission_Test_Script loads a location level.
		DontDestroyOnLoad(gameObject);
		Parse(LoadDocument("config"), LoadDocument("store"));
		// The count covers both mission types for every listed location. Missions filed under a
		// location id absent from the list are not counted.
		int missions = 0;
		foreach (LocationData location in m_locationsList)
			missions += GetMissions(location.LocationId, MissionData.Type.Base).Count + GetMissions(location.LocationId, MissionData.Type.Arcade).Count;
		Debug.Log("Config: " + m_locationsList.Count + " locations, " + missions + " missions, " + m_store.Items.Count + " store items");
	}

	private static XmlDocument LoadDocument(string resourceName)
	{
		// A missing resource, or one that is not a TextAsset, leaves asset null, and asset.text
		// then throws NullReferenceException.
		TextAsset asset = Resources.Load(resourceName) as TextAsset;
		XmlDocument doc = new XmlDocument();
		// Malformed XML throws XmlException here, before Parse fills any field.
		doc.LoadXml(asset.text);
		return doc;
	}

	/// <summary>
	/// doc is Resources/config.xml (root config), docStore is Resources/store.xml (root store_config).
	/// </summary>
	private void Parse(XmlDocument doc, XmlDocument docStore)
	{
		XmlNode root = doc.DocumentElement;
		// Every listed location gets empty base and arcade lists up front. GetMissions then
		// returns the stored list for it even when it has no missions.
		m_locationsList = new List<LocationData>();
		m_missionListPerLocationID = new Dictionary<string, List<MissionData>>();
		m_arcadeMissionListPerLocationID = new Dictionary<string, List<MissionData>>();
		foreach (XmlNode node in root.SelectNodes("locations/location"))
		{
			LocationData location = new LocationData(node);
			m_locationsList.Add(location);
			// A duplicate location_id adds a second LocationData but replaces that id's lists with
			// new empty ones. Both entries then share those lists.
			m_missionListPerLocationID[location.LocationId] = new List<MissionData>();
			m_arcadeMissionListPerLocationID[location.LocationId] = new List<MissionData>();
		}
		foreach (XmlNode node in root.SelectNodes("missions/mission"))
		{
			MissionData mission = new MissionData(node);
			// Every mission not marked arcade, including Unknown ones, is filed in the base table.
			Dictionary<string, List<MissionData>> missions = mission.MissionType == MissionData.Type.Arcade ? m_arcadeMissionListPerLocationID : m_missionListPerLocationID;
			// A mission may name a location missing from locations/location. It still gets a list,
			// reachable through GetMissions, but not through Locations.
			if (!missions.ContainsKey(mission.LocationId))
				missions[mission.LocationId] = new List<MissionData>();
			missions[mission.LocationId].Add(mission);
		}

		m_initialReward = new RewardData(root.SelectSingleNode("initial_reward"));
		m_tutorialReward = new RewardData(root.SelectSingleNode("tutorial_reward"));

		m_chapterList = new List<ChapterData>();
		// Chapter numbers are zero-based file positions: the first chapter gets 0, the second gets
		// 1.
		foreach (XmlNode node in root.SelectNodes("chapters/chapter"))
			m_chapterList.Add(new ChapterData(node, m_chapterList.Count));

		// Each section is looked up by its exact element name directly under the root. An absent
		// element passes null to the constructor.
		m_weaponsPartsCollection = new CfgWeaponsPartsCollection(root.SelectSingleNode("weapon_parts"));
		m_weaponsCollection = new CfgWeaponsCollection(root.SelectSingleNode("weapons"));
		m_reputationBonusData = new ReputationBonusData(root.SelectSingleNode("reputation_bonus"));
		m_commonSettings = new CommonSettings(root.SelectSingleNode("common_settings"));
		m_playerHitsReactionData = new PlayerHitsReactionData(root.SelectSingleNode("player_hits_reaction"));
		m_outfit = new Outfit(root.SelectSingleNode("outfit"));
		m_useable = new Useable(root.SelectSingleNode("useable"));
		m_dailyBonusConfig = new DailyBonusConfig(root.SelectSingleNode("daily_bonus"));
		// The backpack node is kept raw, and SaveManager.CreateEmpty builds a Backpack from it for
		// a new save.
		m_initialBackpackNode = root.SelectSingleNode("initial_backpack");
		m_initialInventory = new Inventory(root.SelectSingleNode("initial_inventory"));
		m_initialWeponsInstances = new WeaponsInstancesCollection(root.SelectSingleNode("initial_weapons"));
		m_achievementsCollection = new AchievementsCollection(root.SelectSingleNode("achievements"));
		m_hintsCollection = new HintsCollection(root.SelectSingleNode("hints"));
		m_powerupsCollection = new PowerupsCollection(root.SelectSingleNode("powerups"));
		m_gserveConfigNode = root.SelectSingleNode("gserve");

		// The store sections are read from the second document's own root element.
		XmlNode storeRoot = docStore.DocumentElement;
		m_store = new Store(storeRoot.SelectSingleNode("store"));
		m_IAP_List = new IAPCollection(storeRoot.SelectSingleNode("iaps"));
		m_packs = new Packs(storeRoot.SelectSingleNode("packs"));
		m_DailyDeal = new DailyDeal(storeRoot.SelectSingleNode("daily_deal"));
	}

	public static Config Instance { get { return m_Instance; } }

	public List<LocationData> Locations { get { return m_locationsList; } }

	/// <summary>
	/// The location with the given id, or null when there is none.
	/// </summary>
	public LocationData GetLocation(string locationId)
	{
		// The search is linear in list order, so with duplicate ids the first match wins.
		foreach (LocationData location in m_locationsList)
		{
			if (location.LocationId == locationId)
				return location;
		}
		return null;
	}

	/// <summary>
	/// The location's base or arcade missions in the file's order (empty for an unknown location).
	/// </summary>
	public List<MissionData> GetMissions(string locationId, MissionData.Type type)
	{
		// Any type other than Arcade, Unknown included, selects the base table, matching how Parse
		// filed the missions.
		Dictionary<string, List<MissionData>> missions = type == MissionData.Type.Arcade ? m_arcadeMissionListPerLocationID : m_missionListPerLocationID;
		List<MissionData> list;
		// A known id returns the stored list itself. An unknown id gets a new empty list on each
		// call, so adding to it changes nothing in Config.
		return missions.TryGetValue(locationId, out list) ? list : new List<MissionData>();
	}

	public RewardData InitialReward { get { return m_initialReward; } }
	public RewardData TutorialReward { get { return m_tutorialReward; } }
	public List<ChapterData> Chapters { get { return m_chapterList; } }
	public CfgWeaponsPartsCollection WeaponsParts { get { return m_weaponsPartsCollection; } }
	public CfgWeaponsCollection Weapons { get { return m_weaponsCollection; } }
	public CommonSettings CommonSettings { get { return m_commonSettings; } }
	public PlayerHitsReactionData PlayerHitsReaction { get { return m_playerHitsReactionData; } }
	public Store Store { get { return m_store; } }
	public Useable Useable { get { return m_useable; } }
	public IAPCollection IAPList { get { return m_IAP_List; } }
	public Packs Packs { get { return m_packs; } }
	public DailyBonusConfig DailyBonusConfig { get { return m_dailyBonusConfig; } }
	public XmlNode InitialBackpackNode { get { return m_initialBackpackNode; } }
	public Inventory InitialInventory { get { return m_initialInventory; } }
	public WeaponsInstancesCollection InitialWeaponsInstances { get { return m_initialWeponsInstances; } }
	public AchievementsCollection Achievements { get { return m_achievementsCollection; } }
	public PowerupsCollection Powerups { get { return m_powerupsCollection; } }
	public DailyDeal DailyDeal { get { return m_DailyDeal; } }
}

using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// The static m_Instance holds a single Config that every caller shares.
/// </summary>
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
	/// <summary>
	/// Kept separate from m_initialReward, so the two rewards can hold different amounts.
	/// </summary>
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

	/// <summary>
	/// Kept as a raw XmlNode, like m_initialBackpackNode, rather than parsed into its own type.
	/// </summary>
	private XmlNode m_gserveConfigNode;
	
	/// <summary>
	/// Awake runs before any script's Start in the loaded scene, so whatever is set up here is
	/// ready when they start.
	/// </summary>
	private void Awake()
	{
	}

	private void Parse(XmlDocument doc, XmlDocument docStore)
	{
	}
}

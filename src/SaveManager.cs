/*
 * Keeps the player's progress in one XML document held in memory and written to a file under
 * Application.persistentDataPath. Awake loads that file, or builds a new save from Config and
 * writes it at once, so Config's Awake must already have run. Scalar values are attributes on the
 * root element or on per-location child nodes; SetValue writes them and marks the save dirty.
 * Update then writes the file once the save delay has passed. Backpack, inventory, weapons and
 * statistics live as objects and are serialized back into their root child nodes on every Save.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
	/// <summary>
	/// Crypt uses this key for both writing and reading, so files written with another key would
	/// not decode.
	/// </summary>
	private const string ENCRYPTION_KEY = "CHANGEME";
	/// <summary>
	/// Changes made within this many seconds of the first change are written together.
	/// </summary>
	private const float SAVE_DELAY_INTERVAL_SECONDS = 3.0f;

	/// <summary>
	/// SetDirty sets this timer, and Update counts it down only while the save is dirty.
	/// </summary>
	private float m_saveTimer;
	
	public static bool AdManagerInit = false;
	private static SaveManager m_Instance = null;
	private string m_saveFilename;
	private XmlDocument m_doc;
	private XmlNode m_rootNode;
	private Backpack m_backpack;
	private Inventory m_inventory;
	private WeaponsInstancesCollection m_weaponInstances;
	private GameStatisticsCollection m_gameStatistics;
	
	/// <summary>
	/// This flag is true from the first SetDirty until a Save completes, and it stays true when the
	/// write throws.
	/// </summary>
	private bool m_isDirty;

	/// <summary>
	/// Cached result saying whether any elite mission is recorded for the current chapter. Load
	/// computes it, and SetEliteMissionPassed and NextChapter update it.
	/// </summary>
	private bool m_bossMissionPassedForThisChapter;
	
	private int m_fakeHardCurrency;		// fake hard currency amount
	private int m_fakeSoftCurrency;		// fake soft currency amount

	public static SaveManager Instance
	{
		get { return m_Instance; }
	}

	public Backpack backpack
	{
		get { return m_backpack; }
	}

	public Inventory inventory
	{
		get { return m_inventory; }
	}

	public WeaponsInstancesCollection weaponInstances
	{
		get { return m_weaponInstances; }
	}

	public GameStatisticsCollection gameStatistics
	{
		get { return m_gameStatistics; }
	}

	/// <summary>
	/// Writes a pending change now (on pause or quit); a failed write is logged, not thrown.
	/// </summary>
	public void SaveWithCaution()
	{
		// When nothing is pending, nothing is written.
		if (!m_isDirty)
			return;
		try
		{
			Save();
		}
		catch (Exception e)
		{
			// The dirty flag stays set after a failure. Once the timer has run out, Update
			// therefore calls Save again every frame.
			Debug.LogError("SaveManager: the save could not be written: " + e.Message);
		}
	}

	private void RewriteAllRootNodes()
	{
		// Each collection's node is dropped and rebuilt, so the document matches the objects
		// before it is serialized.
		RewriteRootNode("backpack", m_backpack);
		RewriteRootNode("inventory", m_inventory);
		RewriteRootNode("weapons", m_weaponInstances);
		RewriteRootNode("statistics", m_gameStatistics);
	}
	
	private void RewriteRootNode(string nodeName, ISaveableCollection nodeToSave)
	{
		// Only the first child with that name is removed, and the fresh element is appended at the
		// end of the root.
		XmlNode oldNode = m_rootNode.SelectSingleNode(nodeName);
		if (oldNode != null)
			m_rootNode.RemoveChild(oldNode);
		XmlNode newNode = m_rootNode.AppendChild(m_doc.CreateElement(nodeName));
		// Each of the four collections is passed as ISaveableCollection and writes itself into the
		// empty element.
		nodeToSave.Save(newNode);
	}
	
	/// <summary>
	/// The file holds the save's XML, its bytes XORed with ENCRYPTION_KEY.
	/// </summary>
	public void Save()
	{
		// The collections are serialized first because they live as objects between saves. The
		// scalar attributes are already in the document.
		RewriteAllRootNodes();
		// CreateDirectory does nothing when the folder already exists.
		Directory.CreateDirectory(Path.GetDirectoryName(m_saveFilename));
		// The whole document is rewritten each time. A failure here throws before m_isDirty is
		// cleared.
		File.WriteAllBytes(m_saveFilename, Crypt(Encoding.UTF8.GetBytes(m_doc.OuterXml)));
		m_isDirty = false;
		Debug.Log("SaveManager: saved " + m_saveFilename);
	}
	
	/// <summary>
	/// Starts the player's progress over from the configuration.
	/// </summary>
	public void Reset()
	{
		// CreateEmpty replaces the whole in-memory document, dropping every attribute and location
		// node, and Save then writes it without waiting for the delay.
		CreateEmpty();
		Save();
	}

	private static byte[] Crypt(byte[] data)
	{
		// The key bytes repeat over the data: byte i is XORed with key byte i mod key length, so
		// with a 4-byte key, data byte 5 uses key byte 1. Applying XOR twice with the same key
		// restores the input, so this one method both encodes and decodes.
		byte[] key = Encoding.UTF8.GetBytes(ENCRYPTION_KEY);
		byte[] result = new byte[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			result[i] = (byte)(data[i] ^ key[i % key.Length]);
		}
		return result;
	}

	public DateTime lastDailyDealTime
	{
		get
		{
			// An absent attribute reads as 0, which FromBinary turns into DateTime.MinValue.
			return DateTime.FromBinary(GetValue<long>("last_daily_deal_time", 0));
		}
		set
		{
			// ToBinary packs the value into one long, and FromBinary in the getter reverses it.
			SetValue("last_daily_deal_time", value.ToBinary());
		}
	}

	private void Awake() 
	{
		// Instance stays null until this Awake runs.
		m_Instance = this;
		// The object survives scene loads, so the in-memory save and its pending timer outlive
		// level changes.
		DontDestroyOnLoad(gameObject);
		m_saveFilename = Path.Combine(Application.persistentDataPath, Const.SAVE_FILENAME);
		// When there is no file, a fresh save is written immediately, so the next launch finds one
		// to load.
		if (File.Exists(m_saveFilename))
		{
			Load();
			Debug.Log("SaveManager: save read: soft " + softCurrency + ", hard " + hardCurrency + ", chapter " + currentChapter);
		}
		else
		{
			CreateEmpty();
			Save();
			Debug.Log("SaveManager: new save created: soft " + softCurrency + ", hard " + hardCurrency);
		}
	}

	private void Load()
	{
		m_doc = new XmlDocument();
		// The file is read whole, XORed back and parsed. A corrupt file, or one written with
		// another key, throws here and Awake does not finish.
		m_doc.LoadXml(Encoding.UTF8.GetString(Crypt(File.ReadAllBytes(m_saveFilename))));
		m_rootNode = m_doc.DocumentElement;
		// When the save lacks one of these nodes, that constructor receives null.
		m_backpack = new Backpack(m_rootNode.SelectSingleNode("backpack"));
		m_inventory = new Inventory(m_rootNode.SelectSingleNode("inventory"));
		m_weaponInstances = new WeaponsInstancesCollection(m_rootNode.SelectSingleNode("weapons"));
		m_gameStatistics = new GameStatisticsCollection(m_rootNode.SelectSingleNode("statistics"));
		// This flag is derived from the elite_missions nodes rather than stored, so it is rebuilt
		// on every load.
		m_bossMissionPassedForThisChapter = IsEliteMissionPassedInChapter(currentChapter);
		// The loaded state matches the file, so no write is pending.
		m_isDirty = false;
	}

	/// <summary>
	/// A new save: Config's initial backpack, inventory, weapon instances and reward; the settings
	/// read their defaults. The collections are copies, so Config's own stay as read.
	/// </summary>
    void CreateEmpty()
    {
		Config config = Config.Instance;
		m_doc = new XmlDocument();
		// The root element is named save. Load accepts any root name because it reads
		// DocumentElement.
		m_rootNode = m_doc.AppendChild(m_doc.CreateElement("save"));
		m_backpack = new Backpack(config.InitialBackpackNode);
		XmlNode inventoryNode = m_doc.CreateElement("inventory");
		// The collection is serialized into a detached element and read back. On the first Save,
		// RewriteRootNode finds no node of that name in the document and appends a new one.
		config.InitialInventory.Save(inventoryNode);
		m_inventory = new Inventory(inventoryNode);
		XmlNode weaponsNode = m_doc.CreateElement("weapons");
		config.InitialWeaponsInstances.Save(weaponsNode);
		m_weaponInstances = new WeaponsInstancesCollection(weaponsNode);
		// Statistics start empty through the parameterless constructor.
		m_gameStatistics = new GameStatisticsCollection();
		m_bossMissionPassedForThisChapter = false;
		// The reward is added to currencies that read 0 in the new document, which also marks it
		// dirty. For example, a reward of 500 soft and 10 hard stores 500 and 10.
		ApplyReward(config.InitialReward);
    }

	/// <summary>
	/// The first change starts the delay; later changes ride along with the same write.
	/// </summary>
	public void SetDirty()
	{
		// An already dirty save keeps its running timer. Changes at 0 s, 1 s and 2 s are therefore
		// all written at about 3 s.
		if (m_isDirty)
			return;
		m_isDirty = true;
		m_saveTimer = SAVE_DELAY_INTERVAL_SECONDS;
	}

	private void Update()
	{
		if (!m_isDirty)
			return;
		m_saveTimer -= Time.deltaTime;
		// Save clears m_isDirty, so Update stops until the next SetDirty.
		if (m_saveTimer <= 0f)
			Save();
	}

	public int GetLocationCurrentMissionIndex(string location_id, MissionData.Type missionType)
	{
		// Reading creates the location node when it is missing, without marking the save dirty. A
		// later Save still writes that node.
		return GetValue<int>(GetLocationNode(location_id), MissionIndexName(missionType), 0);
	}

	public void IncreaseLocationCurrentMissionIndex(string location_id, MissionData.Type missionType)
	{
		XmlNode node = GetLocationNode(location_id);
		// An absent counter counts as 0, so the first call stores 1.
		SetValue(node, MissionIndexName(missionType), GetValue<int>(node, MissionIndexName(missionType), 0) + 1);
	}

	private static string MissionIndexName(MissionData.Type missionType)
	{
		// Base gives base_mission, Arcade gives arcade_mission, and Unknown gives unknown_mission.
		return missionType.ToString().ToLowerInvariant() + "_mission";
	}

	/// <summary>
	/// Progress per location lives in locations/location id="..." nodes of the save.
	/// </summary>
	private XmlNode GetLocationNode(string location_id)
	{
		XmlNode locations = GetOrCreateChild(m_rootNode, "locations");
		foreach (XmlNode node in locations.ChildNodes)
		{
			// Children are matched by their id attribute in document order, and the first match
			// wins.
			if (Item.ReadString(node, "id", null) == location_id)
				return node;
		}
		// An unknown location gets a new node right away, so this method never returns null.
		XmlNode location = locations.AppendChild(m_doc.CreateElement("location"));
		Item.AddAtrribute(location, "id", location_id);
		return location;
	}

	private XmlNode GetOrCreateChild(XmlNode parent, string name)
	{
		XmlNode node = parent.SelectSingleNode(name);
		if (node == null)
			node = parent.AppendChild(m_doc.CreateElement(name));
		return node;
	}

	/// <summary>
	/// The arcade run starts over: first mission, no scores, stats or reset flag, full health.
	/// </summary>
	public void resetArcadeForLocation(string location_id)
	{
		// SetValue is used directly because IncreaseLocationCurrentMissionIndex can only add one.
		SetValue(GetLocationNode(location_id), MissionIndexName(MissionData.Type.Arcade), 0);
		SetArcadeScores(location_id, 0);
		SetArcadeResetFlag(location_id, false);
		SetArcadeHealth(location_id, 1f);
		resetArcadeStatsForLocation(location_id);
	}

	public void resetArcadeStatsForLocation(string location_id)
	{
		XmlNode node = GetLocationNode(location_id);
		foreach (XmlNode stat in node.SelectNodes("stat"))
		{
			node.RemoveChild(stat);
		}
		SetDirty();
	}

	public int GetArcadeStatsForLocation(string location_id, string stat)
	{
		// Reading an absent stat creates its node, so every stat ever queried ends up in the save.
		// It has no value attribute until it is set.
		return GetValue<int>(GetArcadeStatNode(location_id, stat), "value", 0);
	}

	private XmlNode GetArcadeStatNode(string location_id, string stat)
	{
		XmlNode node = GetLocationNode(location_id);
		foreach (XmlNode statNode in node.SelectNodes("stat"))
		{
			if (Item.ReadString(statNode, "id", null) == stat)
				return statNode;
		}
		XmlNode newNode = node.AppendChild(m_doc.CreateElement("stat"));
		Item.AddAtrribute(newNode, "id", stat);
		return newNode;
	}
	
	public void setArcadeStatsForLocation(string location_id, string stat, int newVal)
	{
		SetValue(GetArcadeStatNode(location_id, stat), "value", newVal);
	}
	
	public void incArcadeStatsForLocation(string location_id, string stat, int incVal)
	{
		// A stat at 3 with incVal 2 is stored as 5, and an absent stat starts from 0.
		setArcadeStatsForLocation(location_id, stat, GetArcadeStatsForLocation(location_id, stat) + incVal);
	}

	public int GetArcadeScores(string location_id)
	{
		return GetValue<int>(GetLocationNode(location_id), "arcade_scores", 0);
	}

	public void SetArcadeScores(string location_id, int val)
	{
		SetValue(GetLocationNode(location_id), "arcade_scores", val);
	}

	public bool GetArcadeResetFlag(string location_id)
	{
		return GetValue<bool>(GetLocationNode(location_id), "arcade_reset", false);
	}

	public void SetArcadeResetFlag(string location_id, bool reset)
	{
		SetValue(GetLocationNode(location_id), "arcade_reset", reset);
	}

	/// <summary>
	/// The player's health in the arcade run, 1 being full.
	/// </summary>
	public float GetArcadeHealth(string location_id)
	{
		// Absent health reads as 1, the same value that resetArcadeForLocation stores.
		return GetValue<float>(GetLocationNode(location_id), "arcade_health", 1f);
	}

	public void SetArcadeHealth(string location_id, float val)
	{
		SetValue(GetLocationNode(location_id), "arcade_health", val);
	}

	public bool bossMissionPassedForThisChapter
	{
		get { return m_bossMissionPassedForThisChapter; }
	}

	public int currentChapter
	{
		// Chapters count from 0, matching the file-order numbering Config gives ChapterData.
		get { return GetValue<int>("chapter", 0); }
	}

	public bool IsEliteMissionPassed(int chapter_index, string location_id)
	{
		// The scan is linear, and the elite_missions node is created on the first query when
		// absent.
		foreach (XmlNode node in GetOrCreateChild(m_rootNode, "elite_missions").ChildNodes)
		{
			// Both chapter and location must match. The -1 default keeps an entry without a
			// chapter from matching chapter 0.
			if (Item.ReadInt(node, "chapter", -1) == chapter_index && Item.ReadString(node, "location", null) == location_id)
				return true;
		}
		return false;
	}

	private bool IsEliteMissionPassedInChapter(int chapter_index)
	{
		// Only the chapter is compared, so an elite mission from any location in that chapter
		// counts.
		return m_rootNode.SelectSingleNode("elite_missions/elite[@chapter='" + chapter_index + "']") != null;
	}

	public void SetEliteMissionPassed(int chapter_index, string location_id)
	{
		// Passing the same chapter and location twice adds no second node.
		if (!IsEliteMissionPassed(chapter_index, location_id))
		{
			XmlNode node = GetOrCreateChild(m_rootNode, "elite_missions").AppendChild(m_doc.CreateElement("elite"));
			// The chapter is written with invariant culture, so both the XPath lookup and ReadInt
			// see plain digits.
			Item.AddAtrribute(node, "chapter", chapter_index.ToString(CultureInfo.InvariantCulture));
			Item.AddAtrribute(node, "location", location_id);
		}
		// Only a mission in the current chapter sets the cached flag. A mission from another
		// chapter leaves the flag unchanged.
		if (chapter_index == currentChapter)
			m_bossMissionPassedForThisChapter = true;
		SetDirty();
	}

	public void ApplyReward(RewardData rew)
	{
		// Each addition goes through the property setter, which writes an attribute and marks the
		// save dirty. For example, 100 soft plus a reward of 25 stores 125.
		softCurrency += rew.Soft;
		hardCurrency += rew.Hard;
	}

	public void NextChapter()
	{
		SetValue("chapter", currentChapter + 1);
		m_bossMissionPassedForThisChapter = false;
	}
	
	/// <summary>
	/// Stores a named value of the save (an attribute of its root node) and schedules the write.
	/// </summary>
	public void SetValue<T>(string name, T value)
	{
		SetValue(m_rootNode, name, value);
	}

	/// <summary>
	/// Values are stored as invariant-culture text, for example 1.5f as 1.5 and true as True.
	/// GetValue converts them back with the same culture.
	/// </summary>
	private void SetValue<T>(XmlNode node, string name, T value)
	{
		((XmlElement)node).SetAttribute(name, Convert.ToString(value, CultureInfo.InvariantCulture));
		SetDirty();
	}

	private T GetValue<T>(string name, T defaultValue)
	{
		return GetValue(m_rootNode, name, defaultValue);
	}

	private static T GetValue<T>(XmlNode node, string name, T defaultValue)
	{
		// Attributes[name] is null when the attribute is absent, and the default is then returned.
		XmlAttribute attr = node.Attributes[name];
		if (attr == null)
			return defaultValue;
		// Text that does not parse as T throws FormatException, for example a soft_currency
		// attribute edited to contain letters.
		return (T)Convert.ChangeType(attr.Value, typeof(T), CultureInfo.InvariantCulture);
	}
	
	public int hardCurrency
	{
		get
		{
			return GetValue<int>("hard_currency", 0);
		}
		set
		{
			SetValue("hard_currency", value);
		}
	}
	
	public int softCurrency
	{
		get
		{
			return GetValue<int>("soft_currency", 0);
		}
		set
		{
			SetValue("soft_currency", value);
		}
	}
	
	
	/// <summary>
	/// The amounts the menu shows while a change is on its way; not saved.
	/// </summary>
	public int fakeHardCurrency
	{
		get
		{
			return m_fakeHardCurrency;
		}
		set
		{
			m_fakeHardCurrency = value;
		}
	}
	
	public int fakeSoftCurrency
	{
		get
		{
			return m_fakeSoftCurrency;
		}
		set
		{
			m_fakeSoftCurrency = value;
		}
	}
	
	public bool settingsGesturesEnabled
	{
		get
		{
			// This setting and the three below default to true until set.
			return GetValue<bool>("settings_gestures", true);
		}
		set
		{
			SetValue("settings_gestures", value);
		}
	}
	
	public bool settingsSound
	{
		get
		{
			return GetValue<bool>("settings_sound", true);
		}
		set
		{
			SetValue("settings_sound", value);
		}
	}
	
	public bool settingsMusic
	{
		get
		{
			return GetValue<bool>("settings_music", true);
		}
		set
		{
			SetValue("settings_music", value);
		}
	}
	
	public bool settingsNotifications
	{
		get
		{
			return GetValue<bool>("settings_notifications", true);
		}
		set
		{
			SetValue("settings_notifications", value);
		}
	}
	
	// arcade specific
	
	public bool arcadeUnlockAllLevels
	{
		get
		{
			return GetValue<bool>("arcade_unlock_all", false);
		}
		set
		{
			SetValue("arcade_unlock_all", value);
		}
	}
	
	public bool tutorialRewarded
	{
		get { return GetValue<bool>("tutorial_rewarded", false); }
		set { SetValue("tutorial_rewarded", value); }
	}
	
	public bool facebookLoginAwarded
    {
        get
        {
            return GetValue<bool>("facebook_login_awarded", false);
        }
        set
        {
            SetValue("facebook_login_awarded", value);
        }
    }
	
	public DateTime lastDateGameLaunch
	{
		get
		{
			return DateTime.FromBinary(GetValue<long>("last_date_game_launch", 0));
		}
		set
		{
			SetValue("last_date_game_launch", value.ToBinary());
		}
	}
}

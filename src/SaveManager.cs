using System;
using System.Xml;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
	private const string ENCRYPTION_KEY = "CHANGEME";
	private const float SAVE_DELAY_INTERVAL_SECONDS = 3.0f;

	private float m_saveTimer;
	
	/// <summary>
	/// Public static, so it is shared by every SaveManager and any script can change it.
	/// </summary>
	public static bool AdManagerInit = false;
	private static SaveManager m_Instance = null;
	private string m_saveFilename;
	private XmlDocument m_doc;
	private XmlNode m_rootNode;
	private Backpack m_backpack;
	private Inventory m_inventory;
	private WeaponsInstancesCollection m_weaponInstances;
	private GameStatisticsCollection m_gameStatistics;
	
	private bool m_isDirty;

	private bool m_bossMissionPassedForThisChapter;
	
	private int m_fakeHardCurrency;		// fake hard currency amount
	private int m_fakeSoftCurrency;		// fake soft currency amount

	public void SaveWithCaution()
	{
	}

	private void RewriteAllRootNodes()
	{
	}
	
	private void RewriteRootNode(string nodeName, ISaveableCollection nodeToSave)
	{
	}
	
	public void Save()
	{
	}
	
	public void Reset()
	{
	}

	/// <summary>
	/// A DateTime also carries a Kind; mixing local and UTC values shifts the stored time by the
	/// zone offset.
	/// </summary>
	public DateTime lastDailyDealTime
	{
		set
		{
		}
	}

	private void Awake() 
	{
	}

    void CreateEmpty()
    {
    }

	public void SetDirty()
	{
	}

	private void Update()
	{
	}

	public void IncreaseLocationCurrentMissionIndex(string location_id, MissionData.Type missionType)
	{
	}

	public void resetArcadeForLocation(string location_id)
	{
	}

	public void resetArcadeStatsForLocation(string location_id)
	{
	}
	
	/// <summary>
	/// stat is a free string key, so the compiler cannot catch a misspelled name.
	/// </summary>
	public void setArcadeStatsForLocation(string location_id, string stat, int newVal)
	{
	}
	
	public void incArcadeStatsForLocation(string location_id, string stat, int incVal)
	{
	}

	public void SetArcadeScores(string location_id, int val)
	{
	}

	public void SetArcadeResetFlag(string location_id, bool reset)
	{
	}

	public void SetArcadeHealth(string location_id, float val)
	{
	}

	public void SetEliteMissionPassed(int chapter_index, string location_id)
	{
	}

	public void ApplyReward(RewardData rew)
	{
	}

	public void NextChapter()
	{
	}
	
	public void SetValue<T>(string name, T value)
	{
	}
	
	public int hardCurrency
	{
		set
		{
		}
	}
	
	public int softCurrency
	{
		set
		{
		}
	}
	
	
	public int fakeHardCurrency
	{
		set
		{
		}
	}
	
	public int fakeSoftCurrency
	{
		set
		{
		}
	}
	
	public bool settingsGesturesEnabled
	{
		set
		{
		}
	}
	
	public bool settingsSound
	{
		set
		{
		}
	}
	
	public bool settingsMusic
	{
		set
		{
		}
	}
	
	public bool settingsNotifications
	{
		set
		{
		}
	}
	
	// arcade specific
	
	public bool arcadeUnlockAllLevels
	{
		set
		{
		}
	}
	
	public bool facebookLoginAwarded
    {
        set
        {
        }
    }
	
	public DateTime lastDateGameLaunch
	{
		set
		{
		}
	}
}

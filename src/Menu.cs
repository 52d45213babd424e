using UnityEngine;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

public class Menu : MonoBehaviour
{
	/// <summary>
	/// These are the item ids the menu looks up in inventory and store data; they must match those
	/// entries.
	/// </summary>
	private const string MEDKIT_ID = "medikit_01";
	private const string AIRSTRIKE_01_ID = "airstrike_01";
	private const string AIRSTRIKE_02_ID = "airstrike_02";
	private const string AIRSTRIKE_03_ID = "airstrike_03";

	/// <summary>
	/// Single static instance of the menu.
	/// </summary>
	private static Menu m_Instance;

	ScaleformMovie m_movie;
	
	private object m_scaleformResult;
	
	private string m_currentWeaponID;
	
	public Transform m_mapBackgroundTr;

	private int m_dailyBonusTestDay;

	public string EditorMenuResourceName;
	public string EditorWideMenuResourceName;
	public string DeviceMenuResourceName;

	public PixelPerfectCamera m_PCamera;
	
	private bool m_showPlayHaven;
	
	private bool m_menuVisible;
	
	private StoreItem m_itemIapsAreRequestedFor;
	
	private IAPItem m_buyItem;

	private int _wideScreenCorrection;
	private int _ggnNotification;
	
	private bool m_dailyDealOutdated;

	private bool m_gameFinishedShown;
	
	private bool m_waitingBankItems;
	
	private bool m_waitingIAPpurchase;
	
	private float m_iapSimulationRequestTimeLeft;
	
	private bool m_leaderboardsLoaded;
	private string m_locationIdLeaderboardNeedsUpdatingFor;
    
    private void Awake()
    {
    }

	void Start()
	{
	}

	private void ResetProductData()
	{
	}

	private void OnApplicationPause(bool pause)
	{
	}

	private void OnScaleformCommand (string command, string args)
	{
		string[] a = args.Split(' ');
		if (command == "play" && a.Length == 2)
			PlayLocationMission(a[0], a[1]);
	}
		
	private void EnableMap(bool map_enabled)
	{
	}

	private void OnDestroy()
	{
	}

	private void CallScaleform (string functionName, params object[] values)
	{
	}
	
	private void SendLocationsData()
	{
	}
	
	private void SendLocationMissionData (string locationID, string missionType)
	{
	}
	
	private void SetLeaderboard(string locationID)
	{
	}
	
	private void SendLocationMissionDataOutro(MissionData missionData)
	{
	}
	
	private void PlayLocationMission (string locationID, string missionType)
	{
		MissionData.Type type = missionType == "arcade" ? MissionData.Type.Arcade : MissionData.Type.Base;
		GameplayManager.CurrentMission = Config.Instance.GetMissions(locationID, type)[SaveManager.Instance.GetLocationCurrentMissionIndex(locationID, type)];
		Application.LoadLevel(Config.Instance.GetLocation(locationID).LevelToLoad);
	}
	
	private void Debug_Button()
	{
	}
	
	private void RunTapjoy()
	{
	}
	
	private void RunPlayhaven()
	{
	}
	
	public void OnOpenfeintPressed()
	{
	}
	
	public void OnBecomeVisible()
	{
	}
	
	public void RunRatePrompt()
	{
	}
	
	private void RunExitPrompt()
	{
	}
	
	public void RunMessageBox (string caption, string text, string button1_caption, string button2_caption, bool enable_close, string param)
	{
	}
	
	private void OnMessageBoxButtonPressed (int button, string param)
	{
	}
	
	private void OnGGNButtonPressed()
	{
	}

	public int GGNNotification {
		set { _ggnNotification = value; }
	}

	private void OnVipBenefitsButtonPressed()
	{
	}
	
	private void OnVipPanelPressed (string id)
	{
	}
	
	private void OnEnterTutorialStep (string step_name)
	{
	}
	
	private void OnArcadeButtonPressed ()
	{
	}
	
	private void OnArcadeUnlockAllLocations()
	{
	}
	
	private void OnArcadeResumeSelected()
	{
	}
	
	private void OnArcadeRestartSelected()
	{
	}
	
	private void OnArcadeLocationSelected (string id)
	{
	}
	
	private void OnPanelAction (string item_id, string pressAction, string buttonMode)
	{
	}
	
	private void SetFacebookStatus()
	{
	}
	
	private void SetProgression()
	{
	}
	
	private void RequestCheckDailyBonus()
	{
	}

	private void SendPlayerBackpack()
	{
	}
	
	private void SendPlayerInfo()
	{
	}
	
	private void SendSettings()
	{
	}
	
	private void SwitchSetting (string setting, string state)
	{
	}
	
	private void SendAllStoreData()
	{		
	}
		
	private void SendTexts()
	{
	}
	
	private void SendSecretText()
	{
	}

	private void SetStoreItem(StoreItem s_item)
	{
	}

	private void ScrollMap(float dx, float dy)
	{
	}

	private void UpdateBackKey()
	{
	}

	private void ShowDailyBonus(int day)
	{
	}

	private void UpdateLeaderboards()
	{
	}

	private void UpdateDailyDeal()
	{
	}

	private void Update()
	{
	}

	private void FixedUpdate()
	{
	}

	public void TapJoyAward(int serverTapjoyPoints)
	{
	}
	
	private void RequestBankItems()
	{
	}
	
	private void RequestIapsForItem (string item_id, int quantity)
	{
	}
	
	private void SendIapsForItem (StoreItem s_item)
	{
	}
	
	private void SendBankItems()
	{
	}
		
	private void SendWeaponData (string weaponID)
	{
	}
	
	private void EquipWeapon (string id, int slot)
	{
	}
	
	private void BuyEquip (string id, int quantity, int price_sc, int price_hc)
	{
	}
	
	private void UpdateAllRelatedStoreItems (string id)
	{
	}
	
	private void BuyWeapon (string weaponID, int price_sc, int price_hc)
	{
	}
	
	private void BuyUpgrades (string[] part_ids)
	{
	}
		
	private void BuyPack (string id, int price_sc, int price_hc)
	{
	}
	
	private void BuyBankItem(string id)
	{
	}
		
	private void LogAnalyticsBuyIAP(string item_id, string reference_str)
	{
	}
	
	private void LogAnalytics(string eventID, string info)
	{
	}
	
	private void LogAnalyticsDailyDealBuy(string itemID, string eventValue)
	{
	}
	
	private void LogAnalyticsBuyWeapon(string item_id, string from_where)
	{
	}
}

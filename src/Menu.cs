/*
 * Controls the Scaleform main menu. Start pushes texts, settings, progression, player info,
 * backpack, locations and store data into the movie through CallScaleform. The movie answers with
 * commands that OnScaleformCommand dispatches to handlers. In-game purchases go through Buy and
 * the inventory's price check; a purchase that changes nothing makes the menu offer bank IAPs.
 * Real-money purchases start in BuyBankItem, and a timeout counted in FixedUpdate fails them if
 * billing never answers. Update handles the back key, leaderboards and daily deal refreshes.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Zenmetor.Burstly;

public class Menu : MonoBehaviour
{
	/// <summary>
	/// Items whose inventory counts the backpack view shows.
	/// </summary>
	private const string MEDKIT_ID = "medikit_01";
	private const string AIRSTRIKE_01_ID = "airstrike_01";
	private const string AIRSTRIKE_02_ID = "airstrike_02";
	private const string AIRSTRIKE_03_ID = "airstrike_03";

	private static Menu m_Instance;

	ScaleformMovie m_movie;
	
	private object m_scaleformResult;
	
	private string m_currentWeaponID;
	
	public Transform m_mapBackgroundTr;

	/// <summary>
	/// The daily bonus day that Debug_Button shows next.
	/// </summary>
	private int m_dailyBonusTestDay;

	public string EditorMenuResourceName;
	public string EditorWideMenuResourceName;
	public string DeviceMenuResourceName;

	public PixelPerfectCamera m_PCamera;
	
	/// <summary>
	/// Set on the first menu start of a run; RunPlayhaven is called once the movie reports it is
	/// visible.
	/// </summary>
	private bool m_showPlayHaven;
	
	private bool m_menuVisible;
	
	/// <summary>
	/// The store item whose missing-currency IAPs are sent when the bank items arrive.
	/// </summary>
	private StoreItem m_itemIapsAreRequestedFor;
	
	private IAPItem m_buyItem;

	private int _wideScreenCorrection;
	private int _ggnNotification;
	
	/// <summary>
	/// Makes the next Update resend the daily deal.
	/// </summary>
	private bool m_dailyDealOutdated;

	private bool m_gameFinishedShown;
	
	private bool m_waitingBankItems;
	
	private bool m_waitingIAPpurchase;
	
	/// <summary>
	/// Time left before an unanswered purchase counts as failed.
	/// </summary>
	private float m_iapSimulationRequestTimeLeft;
	
	private bool m_leaderboardsLoaded;
	/// <summary>
	/// The location whose leaderboard the next Update opens.
	/// </summary>
	private string m_locationIdLeaderboardNeedsUpdatingFor;
	/// <summary>
	/// The arcade location last chosen, used by resume and restart.
	/// </summary>
	private string m_arcadeLocationID;
    
    private void Awake()
    {
		m_Instance = this;
		m_movie = GetComponent<ScaleformMovie>();
    }

	void Start()
	{
		SaveManager save = SaveManager.Instance;
		ResetProductData();
		AudioManager.instance.sound = save.settingsSound;
		AudioManager.instance.music = save.settingsMusic;
		SendTexts();
		SendSecretText();
		SendSettings();
		SetProgression();
		SendPlayerInfo();
		SendPlayerBackpack();
		SendLocationsData();
		SendAllStoreData();
		SetFacebookStatus();
		CallScaleform("SetGGNNotification", _ggnNotification);
		// The static flag makes this run once per app run: it sets up the daily bonus and queues
		// PlayHaven.
		if (!SaveManager.AdManagerInit)
		{
			SaveManager.AdManagerInit = true;
			DailyBonus.Init(true, Burstly.ConsequentialDays(BurstlyNativeIdentifier.PRODUCTION_NATIVE_IDENTIFIER).ToString());
			m_showPlayHaven = true;
		}
		RequestCheckDailyBonus();
		Tapjoy.GetTapPoints(TapJoyAward);
		// Returning from a mission shows its outro once, then clears the mission.
		if (GameplayManager.CurrentMission != null)
		{
			SendLocationMissionDataOutro(GameplayManager.CurrentMission);
			GameplayManager.CurrentMission = null;
		}
		if (Main_Test_Script.dbg_run_menu_tutorial)
			CallScaleform("RunTutorial");
	}

	private void ResetProductData()
	{
		m_buyItem = null;
		m_itemIapsAreRequestedFor = null;
		m_waitingBankItems = false;
		m_waitingIAPpurchase = false;
	}

	private void OnApplicationPause(bool pause)
	{
		// Saves when the app pauses, and checks offer points when it resumes.
		if (pause)
			SaveManager.Instance.SaveWithCaution();
		else
			Tapjoy.GetTapPoints(TapJoyAward);
	}

	private void OnScaleformCommand (string command, string args)
	{
		// Arguments are space-separated tokens that each command reads by position; "equip" with
		// "w 1" calls EquipWeapon("w", 1).
		string[] a = args.Split(' ');
		// Every command, unknown ones included, plays the button sound.
		MenuSounds.Play("ButtonPress");
		switch (command)
		{
			case "map": EnableMap(a[0] == "on"); break;
			case "scroll": ScrollMap(float.Parse(a[0]), float.Parse(a[1])); break;
			case "location": SendLocationMissionData(a[0], a[1]); break;
			case "play": PlayLocationMission(a[0], a[1]); break;
			case "leaderboard": SetLeaderboard(a[0]); break;
			case "visible": OnBecomeVisible(); break;
			case "message_box": OnMessageBoxButtonPressed(int.Parse(a[0]), a[1]); break;
			case "rate": RunRatePrompt(); break;
			case "exit": RunExitPrompt(); break;
			case "tapjoy": RunTapjoy(); break;
			case "playhaven": RunPlayhaven(); break;
			case "openfeint": OnOpenfeintPressed(); break;
			case "ggn": OnGGNButtonPressed(); break;
			case "vip": OnVipBenefitsButtonPressed(); break;
			case "vip_panel": OnVipPanelPressed(a[0]); break;
			case "tutorial": OnEnterTutorialStep(a[0]); break;
			case "arcade": OnArcadeButtonPressed(); break;
			case "arcade_unlock_all": OnArcadeUnlockAllLocations(); break;
			case "arcade_location": OnArcadeLocationSelected(a[0]); break;
			case "arcade_resume": OnArcadeResumeSelected(); break;
			case "arcade_restart": OnArcadeRestartSelected(); break;
			case "setting": SwitchSetting(a[0], a[1]); break;
			case "store": SendAllStoreData(); break;
			case "panel": OnPanelAction(a[0], a[1], a[2]); break;
			case "weapon": SendWeaponData(a[0]); break;
			case "equip": EquipWeapon(a[0], int.Parse(a[1])); break;
			case "bank": RequestBankItems(); break;
			case "iaps": RequestIapsForItem(a[0], int.Parse(a[1])); break;
			case "buy_bank": BuyBankItem(a[0]); break;
			case "debug": Debug_Button(); break;
			default: Debug.Log("Menu: unknown command " + command); break;
		}
	}
		
	private void EnableMap(bool map_enabled)
	{
		m_mapBackgroundTr.gameObject.SetActive(map_enabled);
	}

	private void OnDestroy()
	{
		// Clears the static instance only if it still refers to this menu.
		if (m_Instance == this)
			m_Instance = null;
		DailyBonus.EnablePending(false);
	}

	private void CallScaleform (string functionName, params object[] values)
	{
		m_scaleformResult = m_movie.Call(functionName, values);
	}
	
	private void SendLocationsData()
	{
		SaveManager save = SaveManager.Instance;
		ChapterData chapter = CurrentChapter();
		foreach (LocationData l in Config.Instance.Locations)
		{
			// A location is elite when its chapter has an elite shift for it that has not yet been
			// passed.
			bool elite = chapter.EliteMissionShifts.Exists(s => s.Key == l.LocationId) && !save.IsEliteMissionPassed(chapter.Number, l.LocationId);
			// The location is shown as locked when no base mission is open there.
			CallScaleform("SetLocation", l.LocationId, T(l.Title), l.MapSlotIndex, l.PreviewIndex, l.ButtonIconIndex, l.MapIcon, OpenMission(l.LocationId, "base") == null, elite);
		}
	}
	
	private void SendLocationMissionData (string locationID, string missionType)
	{
		MissionData m = OpenMission(locationID, missionType);
		if (m == null)
		{
			Alert(T("MSG_LOCATION_LOCKED"));
			return;
		}
		CallScaleform("SetLocationMission", locationID, missionType, T(m.Title), T(m.Description), m.PreviewImage, m.RewardPerMission.Soft, m.RewardPerMission.Hard, m.BossMission, SaveManager.Instance.GetArcadeScores(locationID));
		MenuSounds.PlayVoiceover(m.VoiceoverIntro);
	}
	
	private void SetLeaderboard(string locationID)
	{
		// The leaderboard opens in the next Update.
		m_locationIdLeaderboardNeedsUpdatingFor = locationID;
	}
	
	private void SendLocationMissionDataOutro(MissionData missionData)
	{
		CallScaleform("SetLocationMissionOutro", missionData.LocationId, T(missionData.Title), T(missionData.DescriptionOutro));
		MenuSounds.PlayVoiceover(missionData.VoiceoverOutro);
	}
	
	private void PlayLocationMission (string locationID, string missionType)
	{
		MissionData m = OpenMission(locationID, missionType);
		if (m == null)
		{
			Alert(T("MSG_LOCATION_LOCKED"));
			return;
		}
		MenuSounds.Play("MissionChosen");
		// The static CurrentMission carries the choice into gameplay and back, for the outro.
		GameplayManager.CurrentMission = m;
		Application.LoadLevel(Config.Instance.GetLocation(locationID).LevelToLoad);
	}
	
	private void Debug_Button()
	{
		// Cycles through days 1 to DaysCount: with 7 days, 7 wraps to 1.
		m_dailyBonusTestDay = m_dailyBonusTestDay % Config.Instance.DailyBonusConfig.DaysCount + 1;
		ShowDailyBonus(m_dailyBonusTestDay);
	}
	
	private void RunTapjoy()
	{
		Tapjoy.ShowOffers();
	}
	
	private void RunPlayhaven()
	{
		PlayHaven.PlayHavenManager.ContentRequest("more_games");
	}
	
	public void OnOpenfeintPressed()
	{
		OpenFeint.LaunchDashboard();
	}
	
	public void OnBecomeVisible()
	{
		m_menuVisible = true;
		if (m_showPlayHaven)
		{
			m_showPlayHaven = false;
			RunPlayhaven();
		}
	}
	
	public void RunRatePrompt()
	{
		RunMessageBox(T("MSG_RATE_TITLE"), T("MSG_RATE_TEXT"), T("MSG_YES"), T("MSG_NO"), true, "rate");
	}
	
	private void RunExitPrompt()
	{
		RunMessageBox(T("MSG_EXIT_TITLE"), T("MSG_EXIT_TEXT"), T("MSG_YES"), T("MSG_NO"), true, "exit");
	}
	
	public void RunMessageBox (string caption, string text, string button1_caption, string button2_caption, bool enable_close, string param)
	{
		MenuSounds.Play("WindowOpen");
		CallScaleform("ShowMessageBox", caption, text, button1_caption, button2_caption, enable_close, param);
	}
	
	private void OnMessageBoxButtonPressed (int button, string param)
	{
		// Only the first button acts.
		if (button != 0)
			return;
		if (param == "exit")
		{
			SaveManager.Instance.Save();
			Application.Quit();
		}
		else if (param == "rate")
			Application.OpenURL(Const.RATE_APP_URL);
		else if (param == "bank")
			RequestBankItems();
	}
	
	private void OnGGNButtonPressed()
	{
		GGN.Show();
		GGNNotification = 0;
		CallScaleform("SetGGNNotification", _ggnNotification);
	}

	public int GGNNotification {
		set { _ggnNotification = value; }
	}

	private void OnVipBenefitsButtonPressed()
	{
		RequestBankItems();
	}
	
	private void OnVipPanelPressed (string id)
	{
		BuyBankItem(id);
	}
	
	private void OnEnterTutorialStep (string step_name)
	{
		SaveManager save = SaveManager.Instance;
		// The tutorial reward is paid once, on the "complete" step.
		if (step_name != "complete" || save.tutorialRewarded)
			return;
		save.tutorialRewarded = true;
		save.ApplyReward(Config.Instance.TutorialReward);
		SendPlayerInfo();
	}
	
	private void OnArcadeButtonPressed ()
	{
		SaveManager save = SaveManager.Instance;
		CallScaleform("SetArcadeUnlockAll", save.arcadeUnlockAllLevels, Config.Instance.CommonSettings.arcadeUnlockAllLocationsPrice);
		foreach (LocationData l in Config.Instance.Locations)
			CallScaleform("SetArcadeLocation", l.LocationId, T(l.Title), OpenMission(l.LocationId, "arcade") == null, save.GetArcadeScores(l.LocationId));
	}
	
	private void OnArcadeUnlockAllLocations()
	{
		// The unlock is bought like an item, at a hard-currency price only; success sets the flag
		// and refreshes the arcade list.
		if (Buy("arcade_unlock_all", 1, 0, Config.Instance.CommonSettings.arcadeUnlockAllLocationsPrice))
		{
			SaveManager.Instance.arcadeUnlockAllLevels = true;
			OnArcadeButtonPressed();
		}
	}
	
	private void OnArcadeResumeSelected()
	{
		SendLocationMissionData(m_arcadeLocationID, "arcade");
	}
	
	private void OnArcadeRestartSelected()
	{
		// A restart clears the saved arcade progress before the mission is shown.
		SaveManager.Instance.resetArcadeForLocation(m_arcadeLocationID);
		SendLocationMissionData(m_arcadeLocationID, "arcade");
	}
	
	private void OnArcadeLocationSelected (string id)
	{
		SaveManager save = SaveManager.Instance;
		m_arcadeLocationID = id;
		// Resume is offered when the location has scores and no reset flag.
		if (save.GetArcadeScores(id) > 0 && !save.GetArcadeResetFlag(id))
			CallScaleform("ShowArcadeResume", id, save.GetArcadeScores(id));
		else
			SendLocationMissionData(id, "arcade");
	}
	
	private void OnPanelAction (string item_id, string pressAction, string buttonMode)
	{
		// A daily deal takes its item from DailyDeal and its action from the config: a weapon is
		// bought as a weapon, anything else as equipment.
		bool deal = pressAction == "buy_deal";
		StoreItem s = deal ? DailyDeal.CurrentItem : Config.Instance.Store.Get(item_id);
		// Exactly one currency is charged: hard when there is no soft price, or when the "hc"
		// button was used and a hard price exists; soft 500 with hard 5 costs 500 soft via "sc"
		// and 5 hard via "hc".
		bool hard = s.PriceSoft == 0 || (buttonMode == "hc" && s.PriceHard > 0);
		int sc = hard ? 0 : s.PriceSoft;
		int hc = hard ? s.PriceHard : 0;
		// The owned count before buying; a change afterwards means the deal was bought and is
		// logged.
		int had = Owned(s.Id);
		if (deal)
			pressAction = Config.Instance.Weapons.Get(s.Id) != null ? "buy_weapon" : "buy_equip";
		switch (pressAction)
		{
			case "buy_weapon": BuyWeapon(s.Id, sc, hc); break;
			// Upgrades apply to the weapon last opened with the "weapon" command.
			case "buy_upgrade": BuyUpgrades(new string[] { s.Id }); break;
			case "buy_equip": BuyEquip(s.Id, s.Quantity, sc, hc); break;
			case "buy_pack": BuyPack(s.Id, sc, hc); break;
			case "buy_bank": BuyBankItem(s.Id); break;
		}
		if (deal && Owned(s.Id) != had)
			LogAnalyticsDailyDealBuy(s.Id, buttonMode);
	}
	
	private void SetFacebookStatus()
	{
		CommonSettings cs = Config.Instance.CommonSettings;
		CallScaleform("SetFacebookStatus", cs.fb_login_enabled, cs.fb_login_hc_reward, SaveManager.Instance.facebookLoginAwarded, cs.fb_boast_level_enabled, cs.fb_challenge_friends_enabled);
	}
	
	private void SetProgression()
	{
		SaveManager save = SaveManager.Instance;
		// Moves to the next chapter once the chapter's boss mission has been passed.
		if (save.bossMissionPassedForThisChapter)
			save.NextChapter();
		// The finished-game alert shows once per menu instance.
		if (save.currentChapter >= Config.Instance.Chapters.Count && !m_gameFinishedShown)
		{
			m_gameFinishedShown = true;
			Alert(T("MSG_GAME_FINISHED"));
		}
		ChapterData c = CurrentChapter();
		CallScaleform("SetProgression", c.Number, T(c.Rank), T(c.Title), T(c.Description));
	}
	
	private void RequestCheckDailyBonus()
	{
		DailyBonus.EnablePending(true);
	}

	private void SendPlayerBackpack()
	{
		SaveManager save = SaveManager.Instance;
		Inventory inv = save.inventory;
		CallScaleform("SetPlayerBackpack", save.backpack.GetWeapon(0), save.backpack.GetWeapon(1), inv.GetItemQuantity(MEDKIT_ID), inv.GetItemQuantity(AIRSTRIKE_01_ID), inv.GetItemQuantity(AIRSTRIKE_02_ID), inv.GetItemQuantity(AIRSTRIKE_03_ID));
	}
	
	private void SendPlayerInfo()
	{
		SaveManager save = SaveManager.Instance;
		// The chapter is shown 1-based.
		CallScaleform("SetPlayerInfo", save.softCurrency, save.hardCurrency, save.currentChapter + 1);
	}
	
	private void SendSettings()
	{
		SaveManager save = SaveManager.Instance;
		CallScaleform("SetSettings", save.settingsSound, save.settingsMusic, save.settingsGesturesEnabled, save.settingsNotifications);
	}
	
	private void SwitchSetting (string setting, string state)
	{
		bool on = state == "on";
		if (setting == "sound")
			AudioManager.instance.SetSound(on);
		else if (setting == "music")
			AudioManager.instance.SetMusic(on);
		else if (setting == "gestures")
			SaveManager.Instance.settingsGesturesEnabled = on;
		else if (setting == "notifications")
			SaveManager.Instance.settingsNotifications = on;
		// Sends the settings back so the movie reflects the switch.
		SendSettings();
	}
	
	private void SendAllStoreData()
	{		
		Store store = Config.Instance.Store;
		CallScaleform("SetStoreTabBadges", store.tabBadge_weapons, store.tabBadge_equip, store.tabBadge_packs, store.tabBadge_bank);
		foreach (StoreItem s in store.Items)
			SetStoreItem(s);
		// Resending the store also resends the daily deal.
		m_dailyDealOutdated = true;
	}
		
	private void SendTexts()
	{
		ArrayList texts = new ArrayList();
		// Sent as id→text pairs.
		foreach (string id in new string[] { "MSG_OK", "MSG_CANCEL", "MSG_YES", "MSG_NO" })
			texts.Add(new DictionaryEntry(id, T(id)));
		CallScaleform("SetTexts", texts);
	}
	
	private void SendSecretText()
	{
		// MD5 of the device model name; the first four bytes go out as hyphenated hex, such as
		// "1A-2B-3C-4D".
		byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(SystemInfo.deviceModel));
		CallScaleform("SetSecretText", BitConverter.ToString(hash, 0, 4));
	}

	private void SetStoreItem(StoreItem s_item)
	{
		ArrayList stats = new ArrayList();
		// Unnamed stats are left out, and names are translated.
		foreach (StoreItem.Stat stat in s_item.Stats)
			if (stat.Name != null)
				stats.Add(new DictionaryEntry(T(stat.Name), stat.Value));
		// An item is locked when its level lock exceeds the 1-based chapter, unless the debug flag
		// unlocks all: a lock of 3 at chapter index 1 (shown as 2) is locked.
		bool locked = !Main_Test_Script.dbg_unlock_all_weapons && s_item.LevelLock > SaveManager.Instance.currentChapter + 1;
		CallScaleform("SetStoreItem", s_item.Id, s_item.FilterNumber, s_item.PressAction, T(s_item.Name), T(s_item.Desc), s_item.Image, s_item.Quantity, s_item.PriceSoft, s_item.PriceHard, s_item.PriceSoftOld, s_item.PriceHardOld, s_item.PanelBack, s_item.StarCount, s_item.PanelBadge, T(s_item.BadgeText), s_item.SortOrder, s_item.GameplayAvailable, locked, Owned(s_item.Id), stats);
	}

	private void ScrollMap(float dx, float dy)
	{
		// Scroll deltas arrive in pixels and are converted to world units.
		m_mapBackgroundTr.position += new Vector3(dx, dy, 0f) * m_PCamera.worldUnitsPerPixel;
	}

	private void UpdateBackKey()
	{
		// On Android, Unity reports the back key as Escape; the prompt appears only once the menu
		// is visible.
		if (m_menuVisible && Input.GetKeyDown(KeyCode.Escape))
			RunExitPrompt();
	}

	private void ShowDailyBonus(int day)
	{
		RewardData reward = Config.Instance.DailyBonusConfig.GetReward(day);
		SendPlayerInfo();
		// The day fills the title's format slot, and the soft and hard rewards fill the text's
		// slots.
		RunMessageBox(string.Format(T("MSG_DAILY_BONUS"), day), string.Format(T("MSG_REWARD"), reward.Soft, reward.Hard), T("MSG_OK"), "", false, "daily_bonus");
	}

	private void UpdateLeaderboards()
	{
		// On the first Update of each menu instance, reports every arcade score, their total, the
		// 1-based chapter and the kill count.
		if (!m_leaderboardsLoaded)
		{
			m_leaderboardsLoaded = true;
			SaveManager save = SaveManager.Instance;
			int total = 0;
			foreach (LocationData l in Config.Instance.Locations)
			{
				total += save.GetArcadeScores(l.LocationId);
				GameCenter.ReportScore(LeaderboardID(l.LocationId), save.GetArcadeScores(l.LocationId));
			}
			GameCenter.ReportScore(Const.LEADERBOARD_GRAND_TOTAL, total);
			GameCenter.ReportScore(Const.LEADERBOARD_LEVEL, save.currentChapter + 1);
			GameCenter.ReportScore(Const.LEADERBOARD_TOTAL_KILLS, save.gameStatistics.getStatisticValue("kills"));
		}
		// Opens the requested board once, then clears the request.
		if (m_locationIdLeaderboardNeedsUpdatingFor != null)
		{
			GameCenter.ShowLeaderboard(LeaderboardID(m_locationIdLeaderboardNeedsUpdatingFor));
			m_locationIdLeaderboardNeedsUpdatingFor = null;
		}
	}

	private void UpdateDailyDeal()
	{
		SaveManager save = SaveManager.Instance;
		// When the interval has passed, the deal advances (if it has started), the timer restarts
		// and a resend is marked.
		if (DateTime.Now >= save.lastDailyDealTime.AddMinutes(Config.Instance.DailyDeal.IntervalMinutes))
		{
			if (DailyDeal.Started)
				DailyDeal.MoveNext();
			save.lastDailyDealTime = DateTime.Now;
			m_dailyDealOutdated = true;
		}
		StoreItem d = DailyDeal.CurrentItem;
		// The resend flag stays set until the deal is enabled and has an item, so the deal is sent
		// once both hold.
		if (!m_dailyDealOutdated || !DailyDeal.Enabled || d == null)
			return;
		m_dailyDealOutdated = false;
		DailyDeal.MarkFirstShow();
		CallScaleform("SetDailyDeal", d.Id, T(d.Name), T(d.Desc), d.Image, d.Quantity, d.PriceSoft, d.PriceHard, d.PriceSoftOld, d.PriceHardOld);
	}

	private void Update()
	{
		UpdateBackKey();
		UpdateLeaderboards();
		UpdateDailyDeal();
	}

	private void FixedUpdate()
	{
		if (!m_waitingIAPpurchase)
			return;
		// In FixedUpdate, Time.deltaTime is the fixed step, so the timeout counts physics time.
		m_iapSimulationRequestTimeLeft -= Time.deltaTime;
		if (m_iapSimulationRequestTimeLeft <= 0f)
			OnPurchaseAnswer(false);
	}

	public void TapJoyAward(int serverTapjoyPoints)
	{
		// All server points are spent and credited as hard currency, one for one.
		if (serverTapjoyPoints <= 0)
			return;
		Tapjoy.SpendTapPoints(serverTapjoyPoints);
		SaveManager.Instance.hardCurrency += serverTapjoyPoints;
		SendPlayerInfo();
		Alert(string.Format(T("MSG_TAPJOY_AWARD"), serverTapjoyPoints));
	}
	
	private void RequestBankItems()
	{
		// Only one bank request at a time; the callback clears the flag and sends the items.
		if (m_waitingBankItems)
			return;
		m_waitingBankItems = true;
		Billing.RequestProducts(Config.Instance.IAPList.ProductIDs, delegate
		{
			m_waitingBankItems = false;
			SendBankItems();
		});
	}
	
	private void RequestIapsForItem (string item_id, int quantity)
	{
		m_itemIapsAreRequestedFor = Config.Instance.Store.Get(item_id);
		// For an unknown item, the box's first button ("bank") opens the bank.
		if (m_itemIapsAreRequestedFor == null)
			RunMessageBox("", T("MSG_NOT_ENOUGH_MONEY"), T("MSG_YES"), T("MSG_NO"), true, "bank");
		else
			RequestBankItems();
	}
	
	private void SendIapsForItem (StoreItem s_item)
	{
		SaveManager save = SaveManager.Instance;
		List<string> iaps = new List<string>();
		// An IAP is listed when it gives a currency the item costs more of than the player has.
		foreach (IAPItem iap in Config.Instance.IAPList.Items)
			if ((s_item.PriceSoft > save.softCurrency && iap.Reward.Soft > 0) || (s_item.PriceHard > save.hardCurrency && iap.Reward.Hard > 0))
				iaps.Add(iap.Id);
		CallScaleform("SetIapsForItem", s_item.Id, iaps);
	}
	
	private void SendBankItems()
	{
		ArrayList items = new ArrayList();
		// Each entry is [id, price, soft reward, hard reward].
		foreach (IAPItem iap in Config.Instance.IAPList.Items)
			items.Add(new ArrayList { iap.Id, iap.price, iap.Reward.Soft, iap.Reward.Hard });
		CallScaleform("SetBankItems", items);
		if (m_itemIapsAreRequestedFor != null)
			SendIapsForItem(m_itemIapsAreRequestedFor);
		// The requested item is used for one bank answer only.
		m_itemIapsAreRequestedFor = null;
	}
		
	private void SendWeaponData (string weaponID)
	{
		m_currentWeaponID = weaponID;
		CfgWeaponItem cfg = Config.Instance.Weapons.Get(weaponID);
		WeaponInstanceItem w = SaveManager.Instance.weaponInstances.Get(weaponID);
		// The installed parts are null when the weapon is not owned.
		CallScaleform("SetWeaponData", weaponID, cfg.HudImage, cfg.Parts, w != null ? w.Parts : null);
	}
	
	private void EquipWeapon (string id, int slot)
	{
		Backpack backpack = SaveManager.Instance.backpack;
		// Only owned weapons can be equipped.
		if (SaveManager.Instance.weaponInstances.Get(id) == null)
			return;
		// Equipping a weapon that is already in the other slot swaps the slots: [A, B] with A
		// equipped into slot 1 becomes [B, A].
		if (backpack.GetWeapon(1 - slot) == id)
			backpack.SetWeapon(1 - slot, backpack.GetWeapon(slot));
		backpack.SetWeapon(slot, id);
		MenuSounds.Play("EquipWeapon");
		SendPlayerBackpack();
	}
	
	private void BuyEquip (string id, int quantity, int price_sc, int price_hc)
	{
		if (!Buy(id, quantity, price_sc, price_hc))
			return;
		MenuSounds.Play("ArmorBuy");
		UpdateAllRelatedStoreItems(id);
		SendPlayerBackpack();
	}
	
	private void UpdateAllRelatedStoreItems (string id)
	{
		CfgWeaponItem weapon = Config.Instance.Weapons.Get(id);
		foreach (StoreItem s in Config.Instance.Store.Items)
			if (s.Id == id || (weapon != null && weapon.Parts.Contains(s.Id)))
				SetStoreItem(s);
	}
	
	private void BuyWeapon (string weaponID, int price_sc, int price_hc)
	{
		WeaponsInstancesCollection weapons = SaveManager.Instance.weaponInstances;
		// An owned weapon is never bought again.
		if (weapons.Get(weaponID) != null || !Buy(weaponID, 1, price_sc, price_hc))
			return;
		weapons.AddWeapon(weaponID);
		WeaponInstanceItem w = weapons.Get(weaponID);
		// Installs config parts in order, skipping any whose type is already filled, so the first
		// part of each type wins.
		foreach (string part in Config.Instance.Weapons.Get(weaponID).Parts)
			if (InstalledPart(w, part) == null)
				w.addPart(part);
		MenuSounds.Play("WeaponBuy");
		LogAnalyticsBuyWeapon(weaponID, "store");
		UpdateAllRelatedStoreItems(weaponID);
	}
	
	private void BuyUpgrades (string[] part_ids)
	{
		WeaponInstanceItem w = SaveManager.Instance.weaponInstances.Get(m_currentWeaponID);
		foreach (string id in part_ids)
		{
			StoreItem s = Config.Instance.Store.Get(id);
			// Skips parts that are unknown, already installed or not for this weapon, and
			// purchases that fail; upgrades cost soft currency only.
			if (w == null || s == null || w.Parts.Contains(id) || !Config.Instance.Weapons.Get(w.Id).Parts.Contains(id) || !Buy(id, 1, s.PriceSoft, 0))
				continue;
			// Replaces the installed part of the same type.
			w.replacePart(InstalledPart(w, id), id);
			UpdateAllRelatedStoreItems(id);
		}
	}
		
	private void BuyPack (string id, int price_sc, int price_hc)
	{
		if (!Buy(id, 1, price_sc, price_hc))
			return;
		// Each pack entry is added to the inventory; the pack itself was already counted by Buy.
		foreach (CountableItem item in Config.Instance.Packs.Get(id).Items)
		{
			SaveManager.Instance.inventory.AddItem(item.Id, item.Quantity);
			UpdateAllRelatedStoreItems(item.Id);
		}
		SendPlayerBackpack();
	}
	
	private void BuyBankItem(string id)
	{
		// Ignored for unknown ids or while another purchase is pending.
		if (Config.Instance.IAPList.Get(id) == null || m_waitingIAPpurchase)
			return;
		m_buyItem = Config.Instance.IAPList.Get(id);
		m_waitingIAPpurchase = true;
		// The timeout in seconds from the common settings.
		m_iapSimulationRequestTimeLeft = Config.Instance.CommonSettings.iap_request_timeout_sec;
		Billing.Purchase(m_buyItem.Product, OnPurchaseAnswer);
	}
		
	private void LogAnalyticsBuyIAP(string item_id, string reference_str)
	{
		LogAnalytics("buy_iap", item_id + " " + reference_str);
	}
	
	private void LogAnalytics(string eventID, string info)
	{
		FlurryAnalytics.logEvent(eventID, info);
	}
	
	private void LogAnalyticsDailyDealBuy(string itemID, string eventValue)
	{
		LogAnalytics("daily_deal_buy", itemID + " " + eventValue);
	}
	
	private void LogAnalyticsBuyWeapon(string item_id, string from_where)
	{
		LogAnalytics("buy_weapon", item_id + " " + from_where);
	}
	/// <summary>
	/// The billing's answer, or the time-out's.
	/// </summary>
	private void OnPurchaseAnswer(bool paid)
	{
		// Only the first answer counts, whether it comes from billing or the timeout.
		if (!m_waitingIAPpurchase)
			return;
		m_waitingIAPpurchase = false;
		if (!paid)
		{
			Alert(T("MSG_IAP_FAILED"));
			return;
		}
		SaveManager.Instance.ApplyReward(m_buyItem.Reward);
		LogAnalyticsBuyIAP(m_buyItem.Id, m_buyItem.Product);
		MenuSounds.Play("PurchaseComplete");
		SendPlayerInfo();
	}

	/// <summary>
	/// Inventory's purchase rule decides.
	/// </summary>
	private bool Buy(string id, int quantity, int price_sc, int price_hc)
	{
		Inventory inventory = SaveManager.Instance.inventory;
		int had = inventory.GetItemQuantity(id);
		inventory.BuyItemWithPrice(id, quantity, price_sc, price_hc);
		// An unchanged quantity means the inventory refused the purchase, so the menu offers IAPs
		// for the item.
		if (inventory.GetItemQuantity(id) == had)
		{
			RequestIapsForItem(id, quantity);
			return false;
		}
		MenuSounds.Play("PurchaseComplete");
		SendPlayerInfo();
		return true;
	}

	/// <summary>
	/// The mission at the location's index (the last once all are passed); null while its chapter is
	/// ahead, unless all arcade locations are unlocked.
	/// </summary>
	private static MissionData OpenMission(string locationID, string missionType)
	{
		MissionData.Type type = missionType == "arcade" ? MissionData.Type.Arcade : MissionData.Type.Base;
		SaveManager save = SaveManager.Instance;
		List<MissionData> missions = Config.Instance.GetMissions(locationID, type);
		if (missions.Count == 0)
			return null;
		// The saved index is capped at the last mission: 3 missions with index 5 give the third.
		MissionData m = missions[Math.Min(save.GetLocationCurrentMissionIndex(locationID, type), missions.Count - 1)];
		return m.ChapterIndex <= save.currentChapter || (type == MissionData.Type.Arcade && save.arcadeUnlockAllLevels) ? m : null;
	}

	private static ChapterData CurrentChapter()
	{
		List<ChapterData> chapters = Config.Instance.Chapters;
		// The chapter index is capped, so a finished game shows the last chapter.
		return chapters[Math.Min(SaveManager.Instance.currentChapter, chapters.Count - 1)];
	}

	/// <summary>
	/// 1 for a weapon or installed part the player has, else the inventory's count.
	/// </summary>
	private static int Owned(string id)
	{
		foreach (WeaponInstanceItem w in SaveManager.Instance.weaponInstances.Items)
			if (w.Id == id || w.Parts.Contains(id))
				return 1;
		return SaveManager.Instance.inventory.GetItemQuantity(id);
	}

	private static string InstalledPart(WeaponInstanceItem w, string partID)
	{
		CfgWeaponsPartsCollection parts = Config.Instance.WeaponsParts;
		// The installed part whose config type matches the given part's type, or null.
		return w.Parts.Find(p => parts.Get(p).Type == parts.Get(partID).Type);
	}

	private static string LeaderboardID(string locationID)
	{
		switch (locationID)
		{
			case "bindad": return Const.LEADERBOARD_BINDAD;
			case "khan_airfield": return Const.LEADERBOARD_KHAN_AIRFIELD;
			case "ashamto_iron": return Const.LEADERBOARD_ASHAMTO_IRON;
			case "khan_estate": return Const.LEADERBOARD_KHAN_ESTATE;
		}
		// Unknown locations use the grand-total board.
		return Const.LEADERBOARD_GRAND_TOTAL;
	}

	private void Alert(string text)
	{
		// An empty parameter, so pressing OK triggers no action.
		RunMessageBox("", text, T("MSG_OK"), "", false, "");
	}

	private static string T(string id)
	{
		return TextManager.GetString(id);
	}
}

using System;
using Zenmetor.Burstly;
using UnityEngine;
using GalsaVio.Components.SNTP;
using Logger = Zenmetor.Burstly.Internal.Logger;

public class DailyBonus : MonoBehaviour 
{
	public static bool UseServerTime = true;
	
	static bool m_enablePending = true;
	
	bool _pending = false;
	
	int _consequtiveDays = 0;	
	
	private static DailyBonus _Instance = null;
	
	private static float REQUEST_REPEAT_INTERVAL_SEC = 60.0f * 10.0f;
	
	/// <summary>
	/// Init is meant to run once, and a repeat call logs and returns. Empty saveData returns before
	/// the component is created, so _Instance stays null.
	/// </summary>
	public static void Init(bool useServerTime, string saveData)
	{
		if (_Instance != null)
		{
			Logger.Instance.Error("DailyBonus->Init Error: instance has already exist!");
			return;
		}
		
		// Needs a GameObject named "ZenmetorAdIntegration" with a Burstly component. Otherwise
		// GetComponent is called on null and throws.
		Burstly.SetInstance( GameObject.Find("ZenmetorAdIntegration").GetComponent<Burstly>() );
		
		if (string.IsNullOrEmpty(saveData))
		{
			Logger.Instance.Error("DailyBonus->Init: Empty savedata!");
			return;
		}
		
		GameObject obj = new GameObject("DailyBonus component");
		_Instance = obj.AddComponent<DailyBonus>();
		_Instance.OnLoadSaveData(saveData);
		
		DailyBonus.UseServerTime = useServerTime;
		
		DateTime serverTime = Burstly.Instance.TrueTime();
		Logger.Instance.Debug("DailyBonus.Init: Server time " + serverTime);
		// MinValue means no true time is available yet, so the fallback below supplies one.
		if (serverTime == DateTime.MinValue)
		{
			RequestTrueLocalTime(
				delegate(DateTime true_time) {
					Burstly.Instance.On_Inited(true_time);
				}
			);
		}		
	}
	
	public static void EnablePending(bool enable)
	{
		m_enablePending = enable;
	}
	
	void Start()
	{
		
		DontDestroyOnLoad(gameObject);
	}
	
	void Update()
	{
		if (m_enablePending == false || 
			_pending == true)
			return;
	
		DateTime currDateTime = Burstly.Instance.TrueTime();
		if (currDateTime == DateTime.MinValue)
		{
			Logger.Instance.Error("DailyBonus->Update: Cant get true time!");
			return;			
		}
		
		_pending = true;
		
		Logger.Instance.Debug("DailyBonus->Update: " + currDateTime);
		
		DateTime prevDateTime = Burstly.Instance.GetLastSaveDate(BurstlyNativeIdentifier.PRODUCTION_NATIVE_IDENTIFIER);
		// On the first run there is no saved date. The current time is stored with zero days and
		// _pending is cleared, so the next frame checks again.
		if (prevDateTime == DateTime.MinValue)
		{
			Logger.Instance.Warning("DailyBonus->Update: Initial save data");
			Burstly.Instance.SetLastSaveDate(BurstlyNativeIdentifier.PRODUCTION_NATIVE_IDENTIFIER, currDateTime);
			Burstly _burstly = GameObject.Find("ZenmetorAdIntegration").GetComponent<Burstly>();
			_burstly.SetInitialConsequentialDays(BurstlyNativeIdentifier.PRODUCTION_NATIVE_IDENTIFIER, new BurstlyConsequentialDays(0, currDateTime));
			_burstly.SaveInitialConsequentialDays();
			// The first start is the first day.
			GiveReward();
			_pending = false;
			return;
		}
		
		// TimeSpan.Days counts whole days: 47 h apart gives 1 and increments; 23 h gives 0 and
		// keeps the count; 48 h gives 2 and resets.
		if ((currDateTime - prevDateTime).Days == 1)
		{
			++_consequtiveDays;
		}
		else if ((currDateTime - prevDateTime).Days > 1)
		{
			_consequtiveDays = 0;
		}									
		
		// A new day: the count and the date are stored, and the day's reward is given.
		if ((currDateTime - prevDateTime).Days >= 1)
		{
			Burstly.Instance.SetLastSaveDate(BurstlyNativeIdentifier.PRODUCTION_NATIVE_IDENTIFIER, currDateTime);
			Burstly.Instance.SetInitialConsequentialDays(BurstlyNativeIdentifier.PRODUCTION_NATIVE_IDENTIFIER, new BurstlyConsequentialDays(_consequtiveDays, currDateTime));
			Burstly.Instance.SaveInitialConsequentialDays();
			GiveReward();
		}
	}
	
	/// <summary>
	/// Day 1 after zero consecutive days; the menu, when there is one, shows the bonus.
	/// </summary>
	void GiveReward()
	{
		int day = _consequtiveDays + 1;
		SaveManager.Instance.ApplyReward(Config.Instance.DailyBonusConfig.GetReward(day));
		Menu menu = FindObjectOfType(typeof(Menu)) as Menu;
		if (menu != null)
			menu.gameObject.SendMessage("ShowDailyBonus", day);
	}
	
	void OnApplicationPause(bool pause) 
	{
        if (pause == false && _pending == true)
		{
			ResetAndStartPending();
		}
	}
	
	/// <summary>
	/// The save data holds the count of consecutive days.
	/// </summary>
	void OnLoadSaveData(string saveData)
	{
		int.TryParse(saveData, out _consequtiveDays);
	}
	
	void ResetAndStartPending()
	{
		_pending = false;
	}
	
	void TimeRecievedCallback(DateTime true_time)
	{
		Burstly.Instance.On_Inited(true_time);
	}
	
	/// <summary>
	/// The callback runs synchronously with DateTime.UtcNow; no time server is queried.
	/// </summary>
	public static void RequestTrueLocalTime(Action<DateTime> callback)
	{
		Logger.Instance.Debug("RequestTrueLocalTime::ErrorNotSMTPServer::NoServers");
		callback(DateTime.UtcNow);
		return;
	}
	
}

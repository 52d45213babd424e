/*
 * Gathers the constants used across the game: version parts, powerup blink timings, the arcade
 * wave text duration, file names, server addresses, service keys, leaderboard ids, a purchase
 * product id and level-of-detail bounds. The DLC content addresses are the exception: they are
 * static fields that stay null until InitDlcIfNeeded builds them. The class is abstract and is
 * only used through its static members.
 */
using UnityEngine;

abstract class Const
{
	// version

	public const int VERSION_MAJOR = 3;

	/// <summary>
	/// Main_Test_Script joins major, minor and micro with dots into its build label.
	/// </summary>
	public const int VERSION_MINOR = 0;

    public const int VERSION_MICRO = 0;
	
	// POWERUP
	public const float POWERUP_BLINKING_VISIBLE_TIME   = 0.2f;
	public const float POWERUP_BLINKING_INVISIBLE_TIME = 0.1f;
	public const float POWERUP_MIN_TIME_TO_BLINKING    = 2.0f;

	// ARCADE
	public const float ARCADE_WAVE_NUMBER_TEXT_DURATION = 2.0f; // in seconds
	
	// FILENAMES
	
	public const string SAVE_FILENAME         		  = "modwarsniper_save.dat";
	/// <summary>
	/// SaveManager combines SAVE_FILENAME with Application.persistentDataPath. InitDlcIfNeeded
	/// appends SERVER_CONTENT_FILENAME to each DLC server base.
	/// </summary>
	public const string LOG_FILENAME          		  = "log.txt";
	public const string SERVER_CONTENT_FILENAME		  = "server_content.xml";
	public const string DLC_SERVER_URL_DEVELOPMENT    = "http://dlc-dev.example";
	public const string DLC_SERVER_URL_PRODUCTION     = "http://dlc.example";
	
	// DLC
	
	public const float DLC_UPDATE_TIME_LIMIT_SECONDS   = 20f;
	
	// FB
	
	public const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";

	/// <summary>
	/// The forced-upgrade addresses are complete as written. The DLC content addresses, by
	/// contrast, are assembled at run time.
	/// </summary>
	public const string DLC_FORCED_UPGRADE_URL_DEV = "http://dlc-dev.example/forced_upgrade/stage_test/fu_data.xml";
	public const string DLC_FORCED_UPGRADE_URL_PROD = "http://dlc.example/forced_upgrade/live/fu_data.xml";
	
	/// <summary>
	/// This field and the next stay null until InitDlcIfNeeded fills them.
	/// </summary>
	public static string DLC_SERVER_CONTENT_URL_PRODUCTION;
	public static string DLC_SERVER_CONTENT_URL_DEVELOPMENT = null;
	
	public const string RATE_APP_URL 	   = "http://store.example/gcs/iphone/iphone.jsp?t=modwarsniper&src=modwarsniper&p=iphone&page=review";
	
	public const string PUSH_APP_KEY_DEVELOPMENT    = "YOUR_PUSH_APP_KEY_DEVELOPMENT";
	public const string PUSH_APP_SECRET_DEVELOPMENT = "YOUR_PUSH_APP_SECRET_DEVELOPMENT";
	public const string PUSH_APP_KEY_PRODUCTION     = "YOUR_PUSH_APP_KEY_PRODUCTION";
	public const string PUSH_APP_SECRET_PRODUCTION  = "YOUR_PUSH_APP_SECRET_PRODUCTION";

	// LEDERBOARDS
	public const string LEADERBOARD_MISSIONS              = "MODWARSNIPER_MISSIONS";
	public const string LEADERBOARD_LEVEL                 = "MODWARSNIPER_LEVEL";
	public const string LEADERBOARD_TOTAL_KILLS           = "MODWARSNIPER_TOTAL_KILLS";
	public const string LEADERBOARD_HEADSHOTS             = "MODWARSNIPER_HEADSHOTS";
	public const string LEADERBOARD_MULTIKILLS            = "MODWARSNIPER_MULTIKILLS";
	public const string LEADERBOARD_BINDAD                = "MODWARSNIPER_LOCATION1";
	public const string LEADERBOARD_KHAN_AIRFIELD         = "MODWARSNIPER_LOCATION2";
	public const string LEADERBOARD_ASHAMTO_IRON          = "MODWARSNIPER_LOCATION3";
	public const string LEADERBOARD_KHAN_ESTATE           = "MODWARSNIPER_LOCATION4";
	public const string LEADERBOARD_GRAND_TOTAL           = "MODWARSNIPER_GRANDTOTAL";
	
	// ADVERTISEMENTS

	public const string FLURRY_API_KEY_DEVELOPMENT         = "YOUR_FLURRY_API_KEY_DEVELOPMENT";
	public const string FLURRY_API_KEY_PRODUCTION          = "YOUR_FLURRY_API_KEY_PRODUCTION";
	
	public const string TAPJOY_GAME_APP_ID                 = "YOUR_TAPJOY_GAME_APP_ID";
	public const string TAPJOY_APP_SECRET_KEY              = "YOUR_TAPJOY_APP_SECRET_KEY";
	
	public const string PLAYHAVEN_APP_TOKEN                = "YOUR_PLAYHAVEN_APP_TOKEN";
	public const string PLAYHAVEN_SECRET_KEY               = "YOUR_PLAYHAVEN_SECRET_KEY";

	public const string AD_MARVEL_SITE_ID_IPHONE		   = "YOUR_ADMARVEL_SITE_ID_IPHONE";
	public const string AD_MARVEL_SITE_ID_IPAD 			   = "YOUR_ADMARVEL_SITE_ID_IPAD";
	public const string AD_MARVEL_SITE_ID_INTERSTITIAL     = "YOUR_ADMARVEL_SITE_ID_INTERSTITIAL";
	public const string AD_MARVEL_PARTHER_ID			   = "YOUR_ADMARVEL_PARTNER_ID";
	
	
	// IAP
	public const string MODWARSNIPER_HC_10 = "com.zenmetor.modwarsniper.HC_10";
	
	// LOD
	public const int MAX_LOD = 300;
	public const int MIN_LOD = 200;

	/// <summary>
	/// DLC_Test_Script calls this in Start, before its OnGUI shows both addresses.
	/// </summary>
	public static void InitDlcIfNeeded()
	{
		// Each address is built only while it is null. A second call changes nothing, and a value
		// assigned earlier is kept.
		if (DLC_SERVER_CONTENT_URL_PRODUCTION == null)
			DLC_SERVER_CONTENT_URL_PRODUCTION = DLC_SERVER_URL_PRODUCTION + "/" + SERVER_CONTENT_FILENAME;
		if (DLC_SERVER_CONTENT_URL_DEVELOPMENT == null)
			DLC_SERVER_CONTENT_URL_DEVELOPMENT = DLC_SERVER_URL_DEVELOPMENT + "/" + SERVER_CONTENT_FILENAME;
	}
}

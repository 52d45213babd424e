/*
 * Debug screen showing the Facebook settings from Config and whether the save records the login
 * reward as given.
 */
using UnityEngine;

public class Facebook_Test_Script : MonoBehaviour
{

	private void OnGUI()
	{
		CommonSettings settings = Config.Instance.CommonSettings;
		GUILayout.Label("FB login " + settings.fb_login_enabled + " reward " + settings.fb_login_hc_reward + " given " + SaveManager.Instance.facebookLoginAwarded);
		GUILayout.Label("FB boast " + settings.fb_boast_level_enabled + " challenge " + settings.fb_challenge_friends_enabled);
	}
}

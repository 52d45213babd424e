/*
 * Debug screen that builds the DLC content addresses on Start, then shows both on every GUI pass.
 */
using UnityEngine;

public class DLC_Test_Script : MonoBehaviour
{
	private void Start()
	{
		Const.InitDlcIfNeeded();
	}

	private void OnGUI()
	{
		GUILayout.Label("DLC " + Const.DLC_SERVER_CONTENT_URL_PRODUCTION);
		GUILayout.Label("DLC dev " + Const.DLC_SERVER_CONTENT_URL_DEVELOPMENT);
	}
}

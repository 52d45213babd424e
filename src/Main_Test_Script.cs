/*
 * Debug screen that labels the build as major.minor.micro followed by debug or release. It also
 * exposes two public static debug switches through toggles.
 */
using UnityEngine;

public class Main_Test_Script : MonoBehaviour
{
	public static bool dbg_unlock_all_weapons = false;
	public static bool dbg_run_menu_tutorial = false;

	private string m_build_tag;

	private void Start()
	{
		m_build_tag = Const.VERSION_MAJOR + "." + Const.VERSION_MINOR + "." + Const.VERSION_MICRO + (Debug.isDebugBuild ? " debug" : " release");
	}

	private void Update()
	{
	}

	private void OnGUI()
	{
		GUILayout.Label("Build " + m_build_tag);
		dbg_unlock_all_weapons = GUILayout.Toggle(dbg_unlock_all_weapons, "Unlock all weapons");
		dbg_run_menu_tutorial = GUILayout.Toggle(dbg_run_menu_tutorial, "Run menu tutorial");
	}
}

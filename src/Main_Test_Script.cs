using UnityEngine;

public class Main_Test_Script : MonoBehaviour
{
	/// <summary>
	/// Static, so the flag outlives this component and any scene load.
	/// </summary>
	public static bool dbg_unlock_all_weapons = false;
	public static bool dbg_run_menu_tutorial = false;

	private string m_build_tag;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnGUI()
	{
	}
}

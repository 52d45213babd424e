using UnityEngine;

public class DLC_Test_Script : MonoBehaviour
{
	private void Start()
	{
	}

	/// <summary>
	/// Unity may call OnGUI several times per frame, once for each GUI event.
	/// </summary>
	private void OnGUI()
	{
	}
}

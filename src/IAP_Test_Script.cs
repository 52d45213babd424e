using UnityEngine;

public class IAP_Test_Script : MonoBehaviour
{
	/// <summary>
	/// OnGUI handles each input event and each repaint separately, often twice per frame.
	/// </summary>
	private void OnGUI()
	{
	}
}

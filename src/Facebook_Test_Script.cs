using UnityEngine;

public class Facebook_Test_Script : MonoBehaviour
{

	/// <summary>
	/// Runs for every GUI event, so work done here repeats within one frame.
	/// </summary>
	private void OnGUI()
	{
	}
}

using UnityEngine;

/// <summary>
/// Only Start is defined, so Unity calls nothing on this component each frame.
/// </summary>
public class Missions_Test_Script : MonoBehaviour 
{
	/* Methods */
	
	private void Start() 
	{
	}
}

using System.Collections.Generic;
using UnityEngine;

public class Mission_Test_Script : MonoBehaviour 
{
    List<LocationData>  m_locations;
    private MissionData   m_scheduleRunMission;

    private void Start()
    {
    }

	/// <summary>
	/// Update runs once per frame, while OnGUI may run several times.
	/// </summary>
	private void Update() 
	{
	}

    private void OnGUI()
    {
    }
}

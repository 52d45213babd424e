using System.Collections.Generic;
using UnityEngine;

public class arcade_Test_Script : MonoBehaviour 
{
    List<LocationData>  m_locations;
    private MissionData   m_scheduleRunMission;

    private void Start()
    {
    }

    /// <summary>
    /// Update runs once per frame, separately from OnGUI's per-event calls.
    /// </summary>
    private void Update()
    {
    }
    
    private void OnGUI()
    {
    }
}

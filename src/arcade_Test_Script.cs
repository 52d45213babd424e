/*
 * Arcade counterpart of Mission_Test_Script: it shows buttons for each location's arcade missions,
 * and the shared Run starts the pick on the next Update.
 */
using System.Collections.Generic;
using UnityEngine;

public class arcade_Test_Script : MonoBehaviour 
{
    List<LocationData>  m_locations;
    private MissionData   m_scheduleRunMission;

    private void Start()
    {
        m_locations = Config.Instance.Locations;
    }

    private void Update()
    {
        m_scheduleRunMission = Mission_Test_Script.Run(m_scheduleRunMission);
    }
    
    private void OnGUI()
    {
        m_scheduleRunMission = Mission_Test_Script.Choose(m_locations, MissionData.Type.Arcade) ?? m_scheduleRunMission;
    }
}

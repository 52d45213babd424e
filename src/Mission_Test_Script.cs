/*
 * Debug screen with a button for each base mission of every location. A click stores the mission,
 * and the next Update starts it by setting GameplayManager.CurrentMission and loading the
 * location's level. Choose and Run are static, so arcade_Test_Script reuses them for arcade
 * missions.
 */
using System.Collections.Generic;
using UnityEngine;

public class Mission_Test_Script : MonoBehaviour 
{
    List<LocationData>  m_locations;
    private MissionData   m_scheduleRunMission;

    private void Start()
    {
        m_locations = Config.Instance.Locations;
    }

	private void Update() 
	{
		// Run always returns null, so a picked mission starts once and the slot clears.
		m_scheduleRunMission = Run(m_scheduleRunMission);
	}

    private void OnGUI()
    {
        // The ?? keeps an earlier pick when no button was clicked in this GUI pass.
        m_scheduleRunMission = Choose(m_locations, MissionData.Type.Base) ?? m_scheduleRunMission;
    }

    /// <summary>
    /// As Menu.PlayLocationMission does; returns null.
    /// </summary>
    public static MissionData Run(MissionData mission)
    {
        if (mission != null)
        {
            GameplayManager.CurrentMission = mission;
            Application.LoadLevel(Config.Instance.GetLocation(mission.LocationId).LevelToLoad);
        }
        return null;
    }

    /// <summary>
    /// The mission whose button was clicked, or null.
    /// </summary>
    public static MissionData Choose(List<LocationData> locations, MissionData.Type type)
    {
        MissionData chosen = null;
        foreach (LocationData location in locations)
            foreach (MissionData mission in Config.Instance.GetMissions(location.LocationId, type))
                if (GUILayout.Button(mission.IdString))
                    chosen = mission;
        return chosen;
    }
}

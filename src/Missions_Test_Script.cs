/*
 * On Start, logs every base and then every arcade mission id for each configured location, using
 * Config's tables.
 */
using UnityEngine;

public class Missions_Test_Script : MonoBehaviour 
{
	/* Methods */
	
	private void Start() 
	{
		foreach (LocationData location in Config.Instance.Locations)
			foreach (MissionData.Type type in new MissionData.Type[] { MissionData.Type.Base, MissionData.Type.Arcade })
				foreach (MissionData mission in Config.Instance.GetMissions(location.LocationId, type))
					Debug.Log(location.LocationId + ": " + type + " mission " + mission.IdString);
	}
}

using UnityEngine;

/// <summary>
/// Static flags and counters for device type, ragdolls and airstrikes. They are shared by every
/// instance and persist across scenes.
/// </summary>
public class QualitySetter : MonoBehaviour
{
	static bool s_ipad3Device = false;
	static int m_ragdollAvailableCount = 0;
    static bool m_ragdollDuringAirstrikeAllowed = false;
    static bool m_airStrikeInProgress = false;
    static string m_debugString;

    static bool s_ipad2Device = false;

	public static void RagdollCreated() {
	}

	public static void RagdollDestroyed() {
	}

    public static void AirStrikeStarted() {
	}

    public static void AirStrikeEnded() {
    }

	public static void SetupQualitySettings ()
	{
	}

	// Use this for initialization
	void Awake ()
	{
	}
	
	void SetupIPhone (){
	}

	void SetupFog (bool enableFog) {
	}

	void SetupLensFlares (bool enableLensFlares) {
	}
}

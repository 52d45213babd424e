/*
 * Static device-quality state. On Awake it reads the device model and flags iPad 2 and iPad 3,
 * then sets the ragdoll allowance, and turns on fog and lens-flare objects only for iPad 3. It
 * also tracks whether an air strike is running and keeps a ragdoll counter that creation and
 * destruction calls move down and up.
 */
using UnityEngine;

public class QualitySetter : MonoBehaviour
{
	static bool s_ipad3Device = false;
	static int m_ragdollAvailableCount = 0;
    static bool m_ragdollDuringAirstrikeAllowed = false;
    static bool m_airStrikeInProgress = false;
    static string m_debugString;

    static bool s_ipad2Device = false;

	public static void RagdollCreated() {
		m_ragdollAvailableCount--;
	}

	public static void RagdollDestroyed() {
		m_ragdollAvailableCount++;
	}

    public static void AirStrikeStarted() {
		m_airStrikeInProgress = true;
	}

    public static void AirStrikeEnded() {
		m_airStrikeInProgress = false;
    }

	public static bool IsIPad2Device() {
		return s_ipad2Device;
	}

	public static void SetupQualitySettings ()
	{
		string model = SystemInfo.deviceModel;
		s_ipad3Device = model.StartsWith("iPad3");
		s_ipad2Device = model.StartsWith("iPad2");
		// iPad 3 starts with three ragdolls and other devices with one; RagdollCreated decrements
		// without any bound check here.
		m_ragdollAvailableCount = s_ipad3Device ? 3 : 1;
		m_ragdollDuringAirstrikeAllowed = s_ipad3Device;
		m_debugString = "device " + model + ", ragdolls " + m_ragdollAvailableCount;
		Debug.Log("QualitySetter: " + m_debugString);
	}

	// Use this for initialization
	void Awake ()
	{
		SetupQualitySettings();
		SetupIPhone();
	}
	
	void SetupIPhone (){
		SetupFog(s_ipad3Device);
		SetupLensFlares(s_ipad3Device);
	}

	void SetupFog (bool enableFog) {
		RenderSettings.fog = enableFog;
	}

	void SetupLensFlares (bool enableLensFlares) {
		// FindGameObjectsWithTag returns only active objects, so flares already inactive at Awake
		// are not touched.
		foreach (GameObject flare in GameObject.FindGameObjectsWithTag("LensFlare"))
			flare.SetActive(enableLensFlares);
	}
}

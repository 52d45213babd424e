/*
 * A debug helper that, on Start, finds the weapon and the part whose asset file names match the
 * inspector strings and logs their ids and the part type, or "none" for each one not found.
 */
using UnityEngine;

public class TestWeaponInfoManager : MonoBehaviour
{
    public string m_weaponObjName = "WPN_10_M29";
    public string m_partObjName = "PRT_C1_Barrel_1";
    public WeaponsHelper.EPartType m_partType = WeaponsHelper.EPartType.Stock;

	// Use this for initialization
	private void Start ()
	{
		// List.Find returns the first match, so with duplicate asset names only the first item is
		// reported.
		CfgWeaponItem weapon = Config.Instance.Weapons.Items.Find(w => w.AssetFilename == m_weaponObjName);
		WeaponPartItem part = Config.Instance.WeaponsParts.Items.Find(p => p.AssetFilename == m_partObjName);
		// The message goes through the global Debug wrapper, so it appears only when isDebugBuild
		// is set.
		Debug.Log(m_weaponObjName + ": " + (weapon != null ? weapon.Id : "none") + ", " + m_partObjName + ": " + (part != null ? part.Type + " " + part.Id : "none"));
	}

    [ContextMenu("test1()")]
    private void test1()
    {
    }

    [ContextMenu("test()")]
    private void test()
    {
    }
	
	// Update is called once per frame
	private void Update ()
    {
    }
}

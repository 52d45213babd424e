using UnityEngine;

public class Weapon_Test_script : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares one WeaponID.
	/// </summary>
	public static string WeaponID;

	private void Start()
	{
	}

	private void LoadWeapon()
	{
	}
	
	private void Update()
	{
	}
}

/*
 * Shows one weapon model. Whenever WeaponID is set, it replaces this object's children with that
 * model and then clears the request.
 */
using UnityEngine;

public class Weapon_Test_script : MonoBehaviour
{
	public static string WeaponID;

	private void Start()
	{
		LoadWeapon();
	}

	private void LoadWeapon()
	{
		if (WeaponID == null)
			return;
		foreach (Transform child in transform)
			Destroy(child.gameObject);
		Rotator.LoadWeaponModel(WeaponID, transform);
		WeaponID = null;
	}
	
	private void Update()
	{
		LoadWeapon();
	}
}

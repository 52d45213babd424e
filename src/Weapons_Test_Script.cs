/*
 * Debug list of weapon buttons. A click asks Weapon_Test_script to show that weapon.
 */
using UnityEngine;

public class Weapons_Test_Script : MonoBehaviour 
{
	private void OnGUI()
	{
		foreach (CfgWeaponItem weapon in Config.Instance.Weapons.Items)
			if (GUILayout.Button(weapon.Id))
				Weapon_Test_script.WeaponID = weapon.Id;
	}
}

using UnityEngine;
using System.Runtime.CompilerServices;

public class GameStatistics : MonoBehaviour
{
	public static void addValue (string id)
	{
	}

	public static void addValue (string id, int val)
	{
	}
	
	public static void addKillByWeapon (WeaponParameters.WeaponType weaponType)
	{
	}
	
	public static void reportAcievements ()
	{
	}
}

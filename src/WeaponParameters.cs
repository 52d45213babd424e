using UnityEngine;

public class WeaponParameters
{
	public enum WeaponType
	{
		SniperRifle,
		AssaultRifle,
		MachineGun,
		RocketLauncher,
		Grenade,
	}
}

/// <summary>
/// Weapon types; Shoot picks the first name starting with the weapon's configured type.
/// </summary>
public class WeaponParameters
{
	public enum WeaponType
	{
		SniperRifle,
		AssaultRifle,
		RocketLauncher,
		Grenade,
	}
}

/// <summary>
/// What a bullet hit: the body part of the target it struck, the damage and the weapon.
/// </summary>
public class HitParametersObject
{
	public BodyPart bodyPart;
	public float damage;
	public WeaponParameters.WeaponType weaponType;

	public enum BodyPart
	{
		Body,
		Head,
	}
}

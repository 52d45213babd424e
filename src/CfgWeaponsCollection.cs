using System.Xml;

/// <summary>
/// Weapons the config offers, by id.
/// </summary>
public class CfgWeaponsCollection : ItemCollection<CfgWeaponItem>
{
	public CfgWeaponsCollection(XmlNode node) : base(node)
	{
	}
}

using System.Xml;

/// <summary>
/// Weapon parts the config offers, by id.
/// </summary>
public class CfgWeaponsPartsCollection : ItemCollection<WeaponPartItem>
{
	public CfgWeaponsPartsCollection(XmlNode node) : base(node)
	{
	}
}

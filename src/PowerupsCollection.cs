using System.Xml;

/// <summary>
/// Power-ups that supply boxes can give.
/// </summary>
public class PowerupsCollection : ItemCollection<PowerupItem>
{
	public PowerupsCollection(XmlNode node) : base(node)
	{
	}
}

using System.Xml;

/// <summary>
/// The player's outfit items.
/// </summary>
public class Outfit : ItemCollection<OutfitItem>
{
	public Outfit(XmlNode node) : base(node)
	{
	}
}

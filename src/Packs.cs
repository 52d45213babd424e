using System.Xml;

/// <summary>
/// Content packs, each a list of countable items.
/// </summary>
public class Packs : ItemCollection<PackItem>
{
	public Packs(XmlNode node) : base(node)
	{
	}
}

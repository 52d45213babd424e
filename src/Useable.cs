using System.Xml;

/// <summary>
/// Useable items (medikit, airstrikes) with their assets and HUD slots.
/// </summary>
public class Useable : ItemCollection<UseableItem>
{
	public Useable(XmlNode node) : base(node)
	{
	}
}

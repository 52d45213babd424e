using System.Xml;

/// <summary>
/// Hints that missions name by id.
/// </summary>
public class HintsCollection : ItemCollection<HintItem>
{
	public HintsCollection(XmlNode node) : base(node)
	{
	}
}

/*
 * An Item that reads an asset file name and armor points from its XML attributes, defaulting to
 * empty and 0.
 */
using System.Xml;

public class OutfitItem : Item
{
	private string m_assetFilename;
	private int m_armor_hp;

	public OutfitItem()
	{
	}

	public override void FromNode(XmlNode node)
	{
		base.FromNode(node);
		m_assetFilename = ReadString(node, "assetFilename", "");
		m_armor_hp = ReadInt(node, "armor_hp", 0);
	}
}

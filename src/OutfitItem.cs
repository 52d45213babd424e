public class OutfitItem : Item
{
	private string m_assetFilename;
	private int m_armor_hp;

	public OutfitItem()
	{
	}
}

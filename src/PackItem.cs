using System.Collections.Generic;

public class PackItem : Item
{
	private readonly List<CountableItem> m_items;

	public PackItem()
	{
	}
}

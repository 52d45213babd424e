using System.Xml;
using System.Runtime.CompilerServices;

public class Inventory : ItemCollection<InventoryItem>
{
	public Inventory (XmlNode node) : base (node)
	{
	}

	public void BuyItemWithPrice (string itemID, int itemQuantity, int priceSoft, int priceHard)
	{
	}

	public void BuyStoreItemFromGameplay (StoreItem item)
	{
	}

	public void AddItem (string id, int quantity)
	{
	}
}

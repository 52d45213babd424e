using System.Xml;
using System.Runtime.CompilerServices;

public class Inventory : ItemCollection<InventoryItem>
{
	public Inventory (XmlNode node) : base (node)
	{
	}

	/// <summary>
	/// Currencies live in the save: without enough of both nothing changes.
	/// </summary>
	public void BuyItemWithPrice (string itemID, int itemQuantity, int priceSoft, int priceHard)
	{
		SaveManager save = SaveManager.Instance;
		if (save.softCurrency < priceSoft || save.hardCurrency < priceHard)
		{
			Debug.Log ("Inventory: not enough currency to buy " + itemID);
			return;
		}
		save.softCurrency -= priceSoft;
		save.hardCurrency -= priceHard;
		AddItem (itemID, itemQuantity);
	}

	public void BuyStoreItemFromGameplay (StoreItem item)
	{
		BuyItemWithPrice (item.Id, item.Quantity, item.PriceSoft, item.PriceHard);
	}

	/// <summary>
	/// A negative quantity takes items away (a used medikit).
	/// </summary>
	public void AddItem (string id, int quantity)
	{
		InventoryItem item = Get (id);
		if (item == null)
		{
			Add (new InventoryItem (id, quantity));
		}
		else
		{
			item.Quantity += quantity;
		}
		if (SaveManager.Instance != null)
			SaveManager.Instance.SetDirty ();
	}

	/// <summary>
	/// An item the player never had reads 0.
	/// </summary>
	public int GetItemQuantity (string id)
	{
		InventoryItem item = Get (id);
		return item != null ? item.Quantity : 0;
	}
}

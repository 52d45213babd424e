/*
 * A countable item of the player's inventory; it adds nothing to CountableItem.
 */
using UnityEngine;

public class InventoryItem : CountableItem
{
	public InventoryItem () : base ()
	{
	}

	public InventoryItem (string id, int quantity) : base (id, quantity)
	{
	}
}

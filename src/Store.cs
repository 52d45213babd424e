using System.Xml;

public class Store : ItemCollection<StoreItem>
{
    /// <summary>
    /// Public fields, so any code can set a tab's badge count directly.
    /// </summary>
    public int tabBadge_weapons;
    public int tabBadge_equip;
    public int tabBadge_packs;
    public int tabBadge_bank;

    /// <summary>
    /// The store node's children are the items; its attributes hold the tabs' badge counts.
    /// </summary>
    public Store(XmlNode node) : base(node)
    {
        tabBadge_weapons = Item.ReadInt(node, "tabBadge_weapons", 0);
        tabBadge_equip = Item.ReadInt(node, "tabBadge_equip", 0);
        tabBadge_packs = Item.ReadInt(node, "tabBadge_packs", 0);
        tabBadge_bank = Item.ReadInt(node, "tabBadge_bank", 0);
    }
}

public class Store : ItemCollection<StoreItem>
{
    /// <summary>
    /// Public fields, so any code can set a tab's badge count directly.
    /// </summary>
    public int tabBadge_weapons;
    public int tabBadge_equip;
    public int tabBadge_packs;
    public int tabBadge_bank;
}

/*
 * A store entry read from XML. It holds display texts and images, a level lock, filter and sort
 * keys, current and previous soft and hard prices, a gameplay-availability flag and up to four
 * name/value stats. GiveImMoneyForBuy ties the entry to the IAP with the same id and applies that
 * IAP's reward through SaveManager.
 */
using System.Xml;

public class StoreItem : Item {
    /// <summary>
    /// Size of the stat array; stat children beyond this count are ignored.
    /// </summary>
    const int NUM_STATS = 4;

	int m_quantity;
	string m_name;
    string m_desc;
    string m_image;
    string m_pressAction;
    int m_level_lock;
    int m_filterNumber;
    string m_panel_back;
    string m_star_count;
    string m_panel_badge;
    string m_badge_text;
    /// <summary>
    /// A value type, so elements read out of Stats are copies.
    /// </summary>
    public struct Stat {
        public string Name;
        public string Value;
    }
    Stat[] m_stats;
    int m_sortOrder;
    int m_priceSoft;
    int m_priceHard;
    int m_priceSoftOld;
    int m_priceHardOld;
    bool m_gameplay_available;

    /// <summary>
    /// Reads the entry's attributes and up to NUM_STATS stat children (name, value).
    /// </summary>
    public override void FromNode(XmlNode node) {
        base.FromNode(node);
        // Quantity defaults to 1, unlike the other numbers, which default to 0.
        m_quantity = ReadInt(node, "quantity", 1);
        m_name = ReadString(node, "name", "");
        m_desc = ReadString(node, "desc", "");
        m_image = ReadString(node, "image", "");
        m_pressAction = ReadString(node, "pressAction", "");
        m_level_lock = ReadInt(node, "level_lock", 0);
        m_filterNumber = ReadInt(node, "filterNumber", 0);
        m_panel_back = ReadString(node, "panel_back", "");
        m_star_count = ReadString(node, "star_count", "");
        m_panel_badge = ReadString(node, "panel_badge", "");
        m_badge_text = ReadString(node, "badge_text", "");
        m_sortOrder = ReadInt(node, "sortOrder", 0);
        m_priceSoft = ReadInt(node, "priceSoft", 0);
        m_priceHard = ReadInt(node, "priceHard", 0);
        m_priceSoftOld = ReadInt(node, "priceSoftOld", 0);
        m_priceHardOld = ReadInt(node, "priceHardOld", 0);
        m_gameplay_available = ReadBool(node, "gameplay_available", false);
        // Always four slots; with fewer stat children, the remaining slots keep null Name and
        // Value, so callers must handle them.
        m_stats = new Stat[NUM_STATS];
        int i = 0;
        foreach (XmlNode statNode in node.SelectNodes("stat")) {
            // Example: six stat children fill slots 0 to 3, and the last two are skipped.
            if (i == NUM_STATS)
                break;
            // Writing through the array index changes the element in place; copying the struct to
            // a local first would not change the array.
            m_stats[i].Name = ReadString(statNode, "name", "");
            m_stats[i].Value = ReadString(statNode, "value", "");
            i++;
        }
    }

    public int Quantity { get { return m_quantity; } }
    public string Name { get { return m_name; } }
    public string Desc { get { return m_desc; } }
    public string Image { get { return m_image; } }
    public string PressAction { get { return m_pressAction; } }
    public int LevelLock { get { return m_level_lock; } }
    public int FilterNumber { get { return m_filterNumber; } }
    public string PanelBack { get { return m_panel_back; } }
    public string StarCount { get { return m_star_count; } }
    public string PanelBadge { get { return m_panel_badge; } }
    public string BadgeText { get { return m_badge_text; } }
    /// <summary>
    /// The array itself is returned, so callers can overwrite entries.
    /// </summary>
    public Stat[] Stats { get { return m_stats; } }
    public int SortOrder { get { return m_sortOrder; } }
    public int PriceSoft { get { return m_priceSoft; } }
    public int PriceHard { get { return m_priceHard; } }
    public int PriceSoftOld { get { return m_priceSoftOld; } }
    public int PriceHardOld { get { return m_priceHardOld; } }
    public bool GameplayAvailable { get { return m_gameplay_available; } }

    /// <summary>
    /// A bank entry gives the reward of the IAP of the same id.
    /// </summary>
    public void GiveImMoneyForBuy() {
        IAPItem iap = Config.Instance.IAPList.Get(Id);
        // Nothing is rewarded when no IAP has this id.
        if (iap != null)
            SaveManager.Instance.ApplyReward(iap.Reward);
    }
}

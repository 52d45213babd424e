/// <summary>
/// Store entry with display data, level lock, sort order, current and old soft and hard prices, and
/// a Stat array sized by NUM_STATS = 4.
/// </summary>
public class StoreItem : Item {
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

    public void GiveImMoneyForBuy() {
    }
}

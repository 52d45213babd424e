using System.Xml;

public class DailyDeal
{
	private int m_intervalMinutes;

	/// <summary>
	/// Static, so every DailyDeal instance shares it and it is kept across scene loads.
	/// </summary>
	static private bool m_started;
	static private bool m_enabled;
	static private ItemCollection <StoreItem> m_items;
	private static int m_currentIndexInt;

	/// <summary>
	/// The node's children are the deal's store items, offered one at a time for intervalMinutes.
	/// </summary>
	public DailyDeal(XmlNode node)
	{
		m_intervalMinutes = Item.ReadInt(node, "intervalMinutes", 0);
		m_enabled = Item.ReadBool(node, "enabled", true);
		m_items = new ItemCollection<StoreItem>(node);
		currentIndex = m_currentIndexInt;
	}

	/// <summary>
	/// Wraps around the item list, so the deals repeat.
	/// </summary>
	static private int currentIndex
	{
		get
		{
			return m_currentIndexInt;
		}
		set
		{
			int count = m_items.Items.Count;
			m_currentIndexInt = count > 0 ? ((value % count) + count) % count : 0;
		}
	}
	public static void MoveNext()
	{
		currentIndex = currentIndex + 1;
	}
	
	public static void MarkFirstShow()
	{
		m_started = true;
	}

	public int IntervalMinutes { get { return m_intervalMinutes; } }
	public static bool Started { get { return m_started; } }
	public static bool Enabled { get { return m_enabled; } }

	/// <summary>
	/// The item on offer now, or null when the deal has no items.
	/// </summary>
	public static StoreItem CurrentItem
	{
		get
		{
			return m_items != null && m_items.Items.Count > 0 ? m_items.Items[currentIndex] : null;
		}
	}
}

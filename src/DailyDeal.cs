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

	public DailyDeal(XmlNode node)
	{
	}

	static private int currentIndex
	{
		set
		{
		}
	}
	public static void MoveNext()
	{
	}
	
	public static void MarkFirstShow()
	{
	}
}

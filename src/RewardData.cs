/*
 * An amount of soft and hard currency, fixed once built. The parameterless constructor gives 0 and
 * 0, and SaveManager.ApplyReward adds both amounts.
 */
using System.Xml;

public class RewardData
{
	private int m_soft;
	private int m_hard;

	public RewardData()
	{
	}
	
	public RewardData(int soft, int hard)
	{
		m_soft = soft;
		m_hard = hard;
	}

	public RewardData(XmlNode node)
	{
		m_soft = Item.ReadInt(node, "soft", 0);
		m_hard = Item.ReadInt(node, "hard", 0);
	}

	public int Soft { get { return m_soft; } }
	public int Hard { get { return m_hard; } }
}

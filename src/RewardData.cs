using System.Xml;

public class RewardData
{
	private int m_soft;
	private int m_hard;

	/// <summary>
	/// The parameterless constructor leaves both amounts at their int default of 0.
	/// </summary>
	public RewardData()
	{
	}
	
	public RewardData(int soft, int hard)
	{
	}

	public RewardData(XmlNode node)
	{
	}
}

using System.Xml;

public class CoverData
{
	private string m_assetName;
	/// <summary>
	/// Coefficients are floats, so fractional values such as 0.5 fit.
	/// </summary>
	private float m_healthCoeff;
	private float m_defenceCoeff;
	private int m_count;

	/// <summary>
	/// A missing coefficient leaves the cover's value unchanged (1); a missing count means one cover.
	/// </summary>
	public CoverData(XmlNode node)
	{
		m_assetName = Item.ReadString(node, "assetName", "");
		m_healthCoeff = Item.ReadFloat(node, "healthCoeff", 1.0f);
		m_defenceCoeff = Item.ReadFloat(node, "defenceCoeff", 1.0f);
		m_count = Item.ReadInt(node, "count", 1);
	}
}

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

	public CoverData(XmlNode node)
	{
	}
}

/*
 * Holds a player cover's controller name and its health and defence coefficients, which default to
 * 1 when absent.
 */
using System.Xml;

public class PlayerCoverData
{
	private string m_controllerName;
	private float m_healthCoeff;
	private float m_defenceCoeff;
	
	public PlayerCoverData(XmlNode node)
	{
		m_controllerName = Item.ReadString(node, "controllerName", "");
		m_healthCoeff = Item.ReadFloat(node, "healthCoeff", 1.0f);
		m_defenceCoeff = Item.ReadFloat(node, "defenceCoeff", 1.0f);
	}
}

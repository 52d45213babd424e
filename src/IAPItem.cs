using System.Xml;
using UnityEngine;

public class IAPItem: Item
{
	private RewardData m_reward;
	private string m_iap_product;
	private float m_price;
	
	public IAPItem():base()
	{
	}
	
	/// <summary>
	/// The reward is read from the item's own soft and hard attributes.
	/// </summary>
	public override void FromNode(XmlNode node)
	{
		base.FromNode(node);
		m_reward = new RewardData(node);
		m_iap_product = ReadString(node, "iap_product", "");
		m_price = ReadFloat(node, "price", 0.0f);
	}
	
	public RewardData Reward { get { return m_reward; } }
	public string Product { get { return m_iap_product; } }
	
	public float price 
	{
		get {
			return m_price;
		}
		set {
			m_price = value;
		}
	}
}

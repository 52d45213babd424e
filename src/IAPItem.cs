using UnityEngine;

public class IAPItem: Item
{
	private RewardData m_reward;
	private string m_iap_product;
	private float m_price;
	
	public IAPItem():base()
	{
	}
	
	public float price 
	{
		set {
			m_price = value;
		}
	}
}

/*
 * Debug screen with one button per IAP product id. Each purchase result arrives through the
 * callback and is shown below the buttons.
 */
using UnityEngine;

public class IAP_Test_Script : MonoBehaviour
{
	private string m_answer;

	private void OnGUI()
	{
		foreach (string product in Config.Instance.IAPList.ProductIDs)
			if (GUILayout.Button(product))
				Billing.Purchase(product, delegate(bool paid) { m_answer = product + (paid ? " paid" : " unpaid"); });
		if (m_answer != null)
			GUILayout.Label("IAP " + m_answer);
	}
}

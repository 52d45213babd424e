using UnityEngine;

/// <summary>
/// An enemy's health bar; EnemiesHealthBars shows it while the enemy is under the aim.
/// </summary>
public class HealthBarGUI : MonoBehaviour
{
	private bool m_visible;

	public void Show()
	{
		m_visible = true;
	}

	public void Hide()
	{
		m_visible = false;
	}
}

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

	private void OnGUI()
	{
		if (!m_visible)
			return;
		float health = GetComponent<EnemyTargetBehaviour>().enemyBase.GetHealthPercentage() / 100f;
		Vector2 start = new Vector2(Screen.width / 2f - 25f, Screen.height / 2f - 25f);
		GUIUtils.DrawLine(start, new Vector2(start.x + 50f * health, start.y), Color.red, 5);
	}
}

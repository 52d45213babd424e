/*
 * Sits on an enemy's collider object and receives its hits. onHit stamps the body part, scales the
 * damage by every matching Defence entry, forwards the hit to the enemy target and logs the
 * remaining health while it is positive.
 */
using UnityEngine;

public class EnemyTargetBehaviour : MonoBehaviour
{
	private const float m_offsetY = 25.0f;

	public HitParametersObject.BodyPart bodyPart;
	public IEnemyTarget enemyBase;
	private Defence m_defence;
	private bool m_showHealthBar;

	private void Start ()
	{
		m_defence = GetComponent<Defence>();
	}

	public void onHit (HitParametersObject hitParams)
	{
		hitParams.bodyPart = bodyPart;
		// Defence is optional; each matching entry multiplies in, so two entries of 0.5 give 0.25
		// of the damage.
		if (m_defence != null)
			foreach (Defence.DefenceItem item in m_defence.m_parameters)
				if (item.m_weaponType == hitParams.weaponType)
					hitParams.damage *= item.m_damageCoeff;
		enemyBase.OnHit(hitParams);
		// No health log once the hit has killed the enemy.
		if (enemyBase.GetHealthPercentage() > 0f)
			ShowHealth();
	}

	public void ShowHealth ()
	{
		m_showHealthBar = true;
		Debug.Log(((Component)enemyBase).name + " hit (" + bodyPart + "), health " + Mathf.Max(0f, enemyBase.GetHealthPercentage()) + "%");
	}
}

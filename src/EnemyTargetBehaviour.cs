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
	}

	public void onHit (HitParametersObject hitParams)
	{
	}

	public void ShowHealth ()
	{
	}
}

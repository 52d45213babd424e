using UnityEngine;
using System.Runtime.CompilerServices;

public class EnemyInstanceTank : EnemyInstance
{
	private EnemyTypeDataTank m_enemyType;
	private AnimatedTankPath m_animatedPath;
	private EnemyBehaviourTank m_tankBehaviour;
	private Transform m_tankModelTransform;
	private Transform m_tankArmorTransform;

	protected override void SetEnemyType (EnemyTypeData enemyType)
	{
	}

	protected override void SetPath (BasePath path)
	{
	}

	public override void OnSpawn ()
	{
	}

	public void OnArrive ()
	{
	}

	public void OnDead ()
	{
	}

	public void OnLeave ()
	{
	}

	private void Update ()
	{
	}

	public override EnemyTypeData GetEnemyType ()
	{
		return m_enemyType;
	}

	public override bool TryToPlace ()
	{
		return true;
	}

	public override NavigationNode GetCurrentNavigationNode ()
	{
		return null;
	}

	public override bool Firing ()
	{
		return !IsDead();
	}

	public override bool IsDead ()
	{
		return m_tankBehaviour.GetHealthPercentage() <= 0f;
	}
}

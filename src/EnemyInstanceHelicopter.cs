using UnityEngine;
using System.Runtime.CompilerServices;

public class EnemyInstanceHelicopter : EnemyInstance
{
	private EnemyTypeDataHelicopter m_enemyType;
	private AnimatedPath m_animatedPath;
	private EnemyBehaviourHelicopter m_behaviour;

	protected override void SetEnemyType (EnemyTypeData enemyType)
	{
	}

	protected override void SetPath (BasePath path)
	{
	}

	public override void OnSpawn ()
	{
	}

	public void OnDead (GameObject destroyedModel)
	{
	}

	public void OnFlyAway (GameObject helicopter)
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
		return m_behaviour.GetHealthPercentage() <= 0f;
	}
}

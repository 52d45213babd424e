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
}

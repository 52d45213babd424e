using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class EnemyInstanceHuman : EnemyInstance
{
	/// <summary>
	/// Values are numbered in declaration order, so Spawn is 0 and AtEnd is 3.
	/// </summary>
	private enum WalkState
	{
		Spawn,
		Moving,
		AtNode,
		AtEnd
	}

	/// <summary>
	/// Half a second; m_tweakTimeLeft counts down from this value.
	/// </summary>
	private const float TWEAK_TIME = 0.50f; //Tweak time in seconds

	private NavigationNode m_spawnNode;
	private NavigationNode m_fireNode;
	private int m_targetNodeID;
	private NavigationNode m_targetNode;
	private float m_prevDistanceToTarget;
	private List<NavigationNode> m_movingPath;
	private WalkState m_walkState;
	private Transform m_transform;
	private float m_timeLeftToChangePosition;
	private EnemyTypeDataHuman m_enemyType;
	private NavigationPath m_navigationMesh;
	private EnemyBehaviourHuman m_behaviour;
	//tweaking variables
	private float m_tweakTimeLeft;

	protected override void SetEnemyType (EnemyTypeData enemyType)
	{
	}

	protected override void SetPath (BasePath path)
	{
	}

	private void Awake ()
	{
	}

	public override void OnSpawn ()
	{
	}

	public void OnDead ()
	{
	}

	public void Update ()
	{
	}

	private void SetWalkState (WalkState state)
	{
	}

	private void Attack ()
	{
	}

	private void OnNode ()
	{
	}

	private void OnEnd ()
	{
	}

	private void MoveToNextNode ()
	{
	}

	private void UpdateWalkState ()
	{
	}

	private void UpdateEnemyAtEnd ()
	{
	}

	private void OnCoverDestroyed (GameObject cover)
	{
	}

	private void SetPositionTweak (Vector3 targetPos)
	{
	}

	private void UpdateTweak ()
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
		return m_targetNode;
	}

	public override bool Firing ()
	{
		return m_walkState == WalkState.AtNode;
	}

	public override bool IsDead ()
	{
		return m_behaviour.GetHealthPercentage() <= 0f;
	}
}

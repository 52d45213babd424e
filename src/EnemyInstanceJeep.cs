using System.Runtime.CompilerServices;
using UnityEngine;

public class EnemyInstanceJeep : EnemyInstance
{
	/// <summary>
	/// None is -1, so Moving is 0, Stop 1, AtNode 2 and AtEnd 3.
	/// </summary>
	private enum State
	{
		None = -1,
		Moving,
		Stop,
		AtNode,
		AtEnd
	}
	
	/// <summary>
	/// Distance value in world units.
	/// </summary>
	private const float m_targetDistance = 5.0f;
	
	private NavigationNode m_spawnNode;
	private int m_targetNodeID;
	private State m_state;
	private SplineController m_splineController;
	private EnemyTypeDataJeep m_enemyType;
	private NavigationPath m_navigationMesh; 
	private GameObject m_splineRoot;
	/// <summary>
	/// Starts at zero for every new jeep instance.
	/// </summary>
	private int m_numberJeepPath = 0;
	private bool m_loopPath;
	EnemyModelJeep m_enemyModelJeep;
	private EnemyBehaviourJeep m_behaviour;
	private HitParametersObject m_driverHitParams;

	protected override void SetEnemyType (EnemyTypeData enemyType)
	{
	}
	
	protected override void SetPath (BasePath path)
	{
	}
	
	private void Start ()
	{
	}
	
	private void CreateSplinePath (Vector3[] path)
	{
	}
	
	private void GetJeepPath ()
	{
	}
	
	private void DestroyJeepPath ()
	{
	}
	
	private void SetState (State state)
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

	public override void OnSpawn ()
	{
	}

	public void OnDead (float time)
	{
	}

	public void OnStopCar (HitParametersObject hitParams)
	{
	}

	private void OnDrawGizmos ()
	{
	}

	public void OnPathEnd ()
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
		return m_spawnNode;
	}

	public override bool Firing ()
	{
		return m_state == State.Stop;
	}

	public override bool IsDead ()
	{
		return m_behaviour.GetHealthPercentage() <= 0f;
	}
}

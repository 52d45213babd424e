/*
 * Drives a jeep along a chain of navigation nodes that starts at a free spawn node. OnSpawn builds
 * the chain by repeatedly following the first linked node not yet visited. It turns the node
 * positions into a spline of child GameObjects and starts SplineController on it. Update moves the
 * target to the next node whenever the jeep comes within 5 units, and passes it to the behaviour's
 * DoMove. Stopping and death disable the spline controller, and death also destroys the spline
 * objects. TryToPlace must succeed before OnSpawn, which needs m_spawnNode.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class EnemyInstanceJeep : EnemyInstance
{
	private enum State
	{
		/// <summary>
		/// After death the state is None, so Update stops checking for arrival.
		/// </summary>
		None = -1,
		Moving,
		Stop,
		AtNode,
		AtEnd
	}
	
	/// <summary>
	/// Arrival radius in world units.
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
	/// Appended to each spline root's name so successive spline roots get distinct names.
	/// </summary>
	private int m_numberJeepPath = 0;
	private bool m_loopPath;
	EnemyModelJeep m_enemyModelJeep;
	private EnemyBehaviourJeep m_behaviour;
	private HitParametersObject m_driverHitParams;
	private List<NavigationNode> m_route;

	protected override void SetEnemyType (EnemyTypeData enemyType)
	{
		m_enemyType = (EnemyTypeDataJeep)enemyType;
		m_behaviour = GetComponent<EnemyBehaviourJeep>();
		m_splineController = GetComponent<SplineController>();
	}
	
	protected override void SetPath (BasePath path)
	{
		m_navigationMesh = path as NavigationPath;
	}
	
	private void Start ()
	{
	}
	
	private void CreateSplinePath (Vector3[] path)
	{
		// Names follow the pattern name + "_path0", then name + "_path1", and so on.
		m_splineRoot = new GameObject(name + "_path" + m_numberJeepPath++);
		foreach (Vector3 point in path)
		{
			Transform node = new GameObject("point").transform;
			node.position = point;
			node.parent = m_splineRoot.transform;
		}
		m_splineController.SplineRoot = m_splineRoot;
		// The whole spline is driven in the type's driving time.
		m_splineController.Duration = m_enemyType.m_jeepDrivingTime;
		m_splineController.enabled = true;
		m_splineController.FollowSpline();
	}
	
	private void GetJeepPath ()
	{
		m_route = new List<NavigationNode> { m_spawnNode };
		// Greedy walk: each step takes the first linked node not yet on the route, and stops where
		// every link is already visited; for example, spawn→A, A→{spawn, B}, B→{A} gives [spawn,
		// A, B].
		for (NavigationNode node = m_spawnNode; (node = node.m_linkedNodes.Find(n => !m_route.Contains(n))) != null; )
			m_route.Add(node);
		CreateSplinePath(m_route.ConvertAll(n => n.transform.position).ToArray());
	}
	
	private void DestroyJeepPath ()
	{
		Destroy(m_splineRoot);
	}
	
	private void SetState (State state)
	{
		m_state = state;
	}
	
	private void Update ()
	{
		// Arrival is checked only while Moving and within m_targetDistance of the current target
		// node.
		if (m_state == State.Moving && Vector3.Distance(transform.position, m_route[m_targetNodeID].transform.position) < m_targetDistance)
		{
			if (m_targetNodeID < m_route.Count - 1)
				OnNode();
			else
				OnEnd();
		}
	}
	
	private void OnNode ()
	{
		// AtNode lasts only for this call, because MoveToNextNode sets Moving straight away.
		SetState(State.AtNode);
		MoveToNextNode();
	}
	
	private void OnEnd ()
	{
		SetState(State.AtEnd);
	}
	
	private void MoveToNextNode ()
	{
		// Frees the spawn node for the next enemy once driving starts.
		m_spawnNode.RemoveOccupant(this);
		SetState(State.Moving);
		m_behaviour.DoMove(m_route[++m_targetNodeID].transform.position);
	}

	public override void OnSpawn ()
	{
		GetJeepPath();
		// Index 0 is the spawn node, so the first target is the route's second node.
		m_targetNodeID = 0;
		MoveToNextNode();
	}

	public void OnDead (float time)
	{
		SetState(State.None);
		m_splineController.enabled = false;
		DestroyJeepPath();
	}

	public void OnStopCar (HitParametersObject hitParams)
	{
		// Repeated stop requests and hits on a dead jeep are ignored.
		if (m_state == State.Stop || IsDead())
			return;
		SetState(State.Stop);
		// Disabling the spline controller ends spline following before the behaviour's stop runs
		// with the hit data.
		m_splineController.enabled = false;
		m_behaviour.DoStop(hitParams);
	}

	private void OnDrawGizmos ()
	{
	}

	/// <summary>
	/// Reaching the spline's end while still Moving counts as reaching the last node.
	/// </summary>
	public void OnPathEnd ()
	{
		if (m_state == State.Moving)
			OnEnd();
	}

	public override EnemyTypeData GetEnemyType ()
	{
		return m_enemyType;
	}

	public override bool TryToPlace ()
	{
		m_spawnNode = m_navigationMesh.SpawnNodes.Find(n => n.IsFree());
		if (m_spawnNode == null)
			return false;
		m_spawnNode.AddOccupant(this);
		transform.position = m_spawnNode.transform.position;
		return true;
	}

	public override NavigationNode GetCurrentNavigationNode ()
	{
		// While driving the jeep stands on no node; otherwise it reports the route node it last
		// headed for.
		return m_state == State.Moving ? null : m_route[m_targetNodeID];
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

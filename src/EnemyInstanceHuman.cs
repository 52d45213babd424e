/*
 * Drives a foot soldier across a NavigationPath graph. TryToPlace reserves a free spawn node and
 * calls PlanRoute, which picks a free fire node, finds an A* route to it and may append a free
 * cover next to it. OnSpawn starts a walk state machine that Update advances: Spawn or AtNode
 * steps to the next route node, Moving checks for arrival, and the last node leads to an attack.
 * At the end the enemy may plan a new route after a delay. Reservations (AddOccupant) cover the
 * spawn node, the fire node and the route's last node, and are released on death or when a new
 * route is planned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public class EnemyInstanceHuman : EnemyInstance
{
	/// <summary>
	/// Spawn and AtNode both make the next Update head for the following node; AtEnd is the route's
	/// last node, where the attack runs.
	/// </summary>
	private enum WalkState
	{
		Spawn,
		Moving,
		AtNode,
		AtEnd
	}

	private const float TWEAK_TIME = 0.50f; //Tweak time in seconds

	private NavigationNode m_spawnNode;
	private NavigationNode m_fireNode;
	/// <summary>
	/// Index into m_movingPath of the node being approached; index 0 is the route's start node.
	/// </summary>
	private int m_targetNodeID;
	private NavigationNode m_targetNode;
	/// <summary>
	/// The previous frame's distance to the target; if the distance grows, the enemy has walked
	/// past the node.
	/// </summary>
	private float m_prevDistanceToTarget;
	private List<NavigationNode> m_movingPath;
	private WalkState m_walkState;
	private Transform m_transform;
	/// <summary>
	/// Countdown at the end node before a new route is tried; every SetWalkState resets it, but
	/// only AtEnd reads it.
	/// </summary>
	private float m_timeLeftToChangePosition;
	private EnemyTypeDataHuman m_enemyType;
	private NavigationPath m_navigationMesh;
	private EnemyBehaviourHuman m_behaviour;
	//tweaking variables
	private float m_tweakTimeLeft;
	/// <summary>
	/// After arrival, UpdateTweak slides the enemy onto this point over TWEAK_TIME.
	/// </summary>
	private Vector3 m_tweakTarget;

	protected override void SetEnemyType (EnemyTypeData enemyType)
	{
		m_enemyType = (EnemyTypeDataHuman)enemyType;
	}

	protected override void SetPath (BasePath path)
	{
		m_navigationMesh = path as NavigationPath;
	}

	private void Awake ()
	{
		m_transform = transform;
		m_behaviour = GetComponent<EnemyBehaviourHuman>();
	}

	public override void OnSpawn ()
	{
		// Relies on TryToPlace having built m_movingPath from the spawn node, so the first step
		// goes to index 1.
		m_targetNode = m_spawnNode;
		m_targetNodeID = 0;
		SetWalkState(WalkState.Spawn);
	}

	public void OnDead ()
	{
		// The spawn node is freed as well, in case the enemy dies before its first step.
		m_spawnNode.RemoveOccupant(this);
		Release();
	}

	public void Update ()
	{
		// A dead enemy stops walking and sliding.
		if (IsDead())
			return;
		if (m_walkState == WalkState.Spawn || m_walkState == WalkState.AtNode)
			MoveToNextNode();
		else if (m_walkState == WalkState.Moving)
			UpdateWalkState();
		else
			UpdateEnemyAtEnd();
		// Runs after the state step, so an arrival handled in OnEnd starts sliding in the same
		// frame.
		UpdateTweak();
	}

	private void SetWalkState (WalkState state)
	{
		m_walkState = state;
		m_timeLeftToChangePosition = m_enemyType.m_changePositionsTime;
	}

	private void Attack ()
	{
		// Kamikaze wins over any cover; otherwise a cover node makes the enemy enter cover, and an
		// open node makes it fire.
		if (m_enemyType.m_threatStatus == EnemyTypeData.ThreatStatusType.Kamikaze)
			m_behaviour.PrepareSuicide();
		else if (m_targetNode.m_nodeCoverType != NavigationNode.NodeCoverType.None)
			m_behaviour.CoverEnter();
		else
			m_behaviour.Fire();
	}

	private void OnNode ()
	{
		SetWalkState(WalkState.AtNode);
	}

	private void OnEnd ()
	{
		SetWalkState(WalkState.AtEnd);
		// A kamikaze keeps its arrival position instead of sliding exactly onto the node.
		if (m_enemyType.m_threatStatus != EnemyTypeData.ThreatStatusType.Kamikaze)
			SetPositionTweak(m_targetNode.transform.position);
		Attack();
	}

	private void MoveToNextNode ()
	{
		// The spawn node is freed when the first step starts, so another enemy can be placed
		// there.
		m_spawnNode.RemoveOccupant(this);
		// Pre-increment: the index starts at the route's start node, so each call heads for the
		// next node.
		m_targetNode = m_movingPath[++m_targetNodeID];
		// MaxValue makes sure the first distance check cannot count as walking past the node.
		m_prevDistanceToTarget = float.MaxValue;
		m_behaviour.RunTo(m_targetNode.transform.position);
		SetWalkState(WalkState.Moving);
	}

	private void UpdateWalkState ()
	{
		float distance = Vector3.Distance(m_transform.position, m_targetNode.transform.position);
		// Arrival is within 0.5 units or on overshoot; for example, 0.8 units one frame and 0.9
		// the next counts as arrived.
		if (distance < 0.5f || distance > m_prevDistanceToTarget)
		{
			// Only the route's last index ends the walk; every earlier node just leads to the next
			// step.
			if (m_targetNodeID == m_movingPath.Count - 1)
				OnEnd();
			else
				OnNode();
		}
		m_prevDistanceToTarget = distance;
	}

	private void UpdateEnemyAtEnd ()
	{
		// The countdown runs only while position changes are enabled; after it expires it stays at
		// or below zero, so a failed plan is retried every frame.
		if (!m_enemyType.m_changePositions || (m_timeLeftToChangePosition -= Time.deltaTime) > 0f)
			return;
		// Plans from the node the enemy stands on; PlanRoute releases the old fire node and the
		// old last node before reserving new ones.
		if (!PlanRoute(m_targetNode))
			return;
		Debug.Log(name + " changes position");
		// PlanRoute reset the index to the current node, so this heads for the new route's second
		// node.
		MoveToNextNode();
	}

	private void OnCoverDestroyed (GameObject cover)
	{
		// Reacts only when the node being approached is a child of the destroyed cover object.
		if (m_targetNode == null || m_targetNode.transform.parent != cover.transform)
			return;
		m_targetNode.RemoveOccupant(this);
		// A two-node route from the lost cover to the fire node that is still reserved; the fire
		// node becomes the last node.
		m_movingPath = new List<NavigationNode> { m_targetNode, m_fireNode };
		m_targetNodeID = 0;
		MoveToNextNode();
	}

	private void SetPositionTweak (Vector3 targetPos)
	{
		m_tweakTarget = targetPos;
		m_tweakTimeLeft = TWEAK_TIME;
	}

	private void UpdateTweak ()
	{
		if (m_tweakTimeLeft <= 0f)
			return;
		// Each frame covers deltaTime/timeLeft of the remaining gap: with 0.5 s and 0.1 s frames
		// that is 0.2, then 0.25, 0.33, 0.5 and 1, which lands exactly on the target.
		m_transform.position = Vector3.LerpUnclamped(m_transform.position, m_tweakTarget, Mathf.Min(1f, Time.deltaTime / m_tweakTimeLeft));
		m_tweakTimeLeft -= Time.deltaTime;
	}

	/// <summary>
	/// A free fire node of the type's distance (else any), the free cover nearest it for a type
	/// that takes covers, and the route there; the fire node and the last node are reserved in
	/// place of the ones held before.
	/// </summary>
	private bool PlanRoute (NavigationNode from)
	{
		// If no free node has the wanted distance type, all free fire nodes qualify; if none is
		// free at all, the old reservations stay.
		List<NavigationNode> free = m_navigationMesh.FireNodes.FindAll(n => n.IsFree());
		List<NavigationNode> wanted = free.FindAll(n => n.m_nodeDistanceType == m_enemyType.m_targetDistance);
		if (wanted.Count > 0)
			free = wanted;
		if (free.Count == 0)
			return false;
		NavigationNode fireNode = free[Random.Range(0, free.Count)];
		List<NavigationNode> route = FindRoute(from, fireNode);
		// Candidate covers are the fire node's free linked cover nodes that do not share a parent
		// with the start node; the nearest to the fire node is chosen, or null.
		NavigationNode cover = fireNode.m_linkedNodes.Where(n => n.m_nodeCoverType != NavigationNode.NodeCoverType.None && n.IsFree() && n.transform.parent != from.transform.parent)
			.OrderBy(n => Vector3.Distance(n.transform.position, fireNode.transform.position)).FirstOrDefault();
		if (m_enemyType.m_allowCovers && cover != null)
			route.Add(cover);
		// Must run before m_movingPath is replaced, since Release frees the old route's last node.
		Release();
		m_movingPath = route;
		m_fireNode = fireNode;
		m_fireNode.AddOccupant(this);
		m_movingPath[m_movingPath.Count - 1].AddOccupant(this);
		m_targetNodeID = 0;
		return true;
	}

	private void Release ()
	{
		if (m_fireNode == null)
			return;
		m_fireNode.RemoveOccupant(this);
		m_movingPath[m_movingPath.Count - 1].RemoveOccupant(this);
	}

	/// <summary>
	/// A* search over m_linkedNodes with straight-line distance as the heuristic. Its cost,
	/// heuristic and parent values are stored on the nodes themselves, so every search overwrites
	/// them. The result runs from `from` to `to` inclusive.
	/// </summary>
	private static List<NavigationNode> FindRoute (NavigationNode from, NavigationNode to)
	{
		List<NavigationNode> open = new List<NavigationNode> { from }, closed = new List<NavigationNode>();
		from.m_passedDistance = 0f;
		from.m_pathParentNode = null;
		while (open.Count > 0 && !closed.Contains(to))
		{
			// Picks the open node with the lowest passed distance plus distance to finish, sorting
			// the open list each time.
			NavigationNode node = open.OrderBy(n => n.m_euristic).First();
			open.Remove(node);
			closed.Add(node);
			foreach (NavigationNode next in node.m_linkedNodes)
			{
				float passed = node.m_passedDistance + Vector3.Distance(node.transform.position, next.transform.position);
				// Skips closed nodes, and open nodes whose known cost is already no higher than
				// this one.
				if (closed.Contains(next) || open.Contains(next) && next.m_passedDistance <= passed)
					continue;
				next.m_passedDistance = passed;
				next.m_distanceToFinish = Vector3.Distance(next.transform.position, to.transform.position);
				next.m_euristic = passed + next.m_distanceToFinish;
				next.m_pathParentNode = node;
				if (!open.Contains(next))
					open.Add(next);
			}
		}
		List<NavigationNode> route = new List<NavigationNode>();
		// Walks the parent links back from the goal and prepends each node, which gives the route
		// in walking order.
		for (NavigationNode node = to; node != from; node = node.m_pathParentNode)
			route.Insert(0, node);
		route.Insert(0, from);
		return route;
	}

	public override EnemyTypeData GetEnemyType ()
	{
		return m_enemyType;
	}

	public override bool TryToPlace ()
	{
		// Takes the first free spawn node, and reserves it only after a route from it has been
		// planned.
		m_spawnNode = m_navigationMesh.SpawnNodes.Find(n => n.IsFree());
		if (m_spawnNode == null || !PlanRoute(m_spawnNode))
			return false;
		m_spawnNode.AddOccupant(this);
		transform.position = m_spawnNode.transform.position;
		return true;
	}

	public override NavigationNode GetCurrentNavigationNode ()
	{
		// While the enemy is moving it stands on no node.
		return m_walkState == WalkState.Moving ? null : m_targetNode;
	}

	public override bool Firing ()
	{
		// Shoots at the end node, or on the way if the type allows shooting while passing points.
		return !IsDead() && (m_walkState == WalkState.AtEnd || m_enemyType.m_shootDuringPassPoints);
	}

	public override bool IsDead ()
	{
		return m_behaviour.GetHealthPercentage() <= 0f;
	}
}

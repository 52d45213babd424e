/*
 * A waypoint in the enemy navigation graph. Each node has a role (spawn, walk or fire), a distance
 * class and a cover side, keeps two-way links to its neighbours, and counts occupants to tell
 * whether it is free. On Awake, a fire node instantiates helper nodes on every object tagged Cover
 * or Tower and links them to itself. It then keeps the two nearest covers plus all towers. Start
 * then reclassifies plain nodes by their links.
 */
using UnityEngine;
using System.Collections.Generic;


public class NavigationNode : MonoBehaviour
{
    /// <summary>
    /// Radius of the editor sphere drawn one unit above the node.
    /// </summary>
    private const float GIZMO_SIZE = 0.17f;

    public enum NodeType
    {
        Spawn = 0,
        Walk,
        Fire,
    }

    public enum NodeDistanceType
    {
        Unknown = 0,
        Close,
        Medium,
        Far,
    }

    public enum NodeCoverType
    {
        None = 0,
        Center,
        Left,
        Right,
    }

    public NodeType m_nodeType = NodeType.Walk;
    public NodeDistanceType m_nodeDistanceType = NodeDistanceType.Unknown;
    public NodeCoverType m_nodeCoverType = NodeCoverType.None;

    /// <summary>
    /// AddLinkedNode and RemoveLinkedNode keep both ends in step, so change links through them
    /// rather than through the list.
    /// </summary>
    public List<NavigationNode> m_linkedNodes = new List<NavigationNode>();
    public float[] m_linkedNodeDistances = null;

    public bool m_alwaysCover = false;

    public float m_passedDistance;
    public float m_distanceToFinish;
    public float m_euristic;
    public NavigationNode m_pathParentNode;

    private List<object> m_occupants = new List<object>();
    /// <summary>
    /// After a search this holds the nearest two Cover objects followed by every Tower; on a
    /// generated node it holds the one object the node sits on.
    /// </summary>
    private List<GameObject> m_nodeCovers = new List<GameObject>();

    /// <summary>
    /// Generated helper nodes turn this off, so only hand-placed nodes show gizmos.
    /// </summary>
    public bool m_drawNode = true;

    public void AddOccupant(object occupant)
    {
        Assert.Test(occupant != null);
        // Duplicates are allowed, so an occupant added twice needs two RemoveOccupant calls before
        // IsFree returns true.
        m_occupants.Add(occupant);
    }

    public void RemoveOccupant(object occupant)
    {
        Assert.Test(occupant != null);
        m_occupants.Remove(occupant);
    }

    public bool IsFree()
    {
        return m_occupants.Count == 0;
    }

    /// <summary>
    /// Rebuilds this node's cover list. Entries from an earlier call keep their scene object, but
    /// the NavigationNode beneath them is destroyed. Then every "Cover" gets generated nodes, the
    /// two nearest covers are kept, and every "Tower" is appended.
    /// </summary>
    public void FindAndStoreNearestCovers()
    {
        foreach (GameObject cover in m_nodeCovers)
        {
            if (cover == null)
                continue;

            NavigationNode node = cover.GetComponentInChildren<NavigationNode>();

            if (node != null)
                Destroy(node);
        }

        m_nodeCovers.Clear();

        GameObject[] covers = GameObject.FindGameObjectsWithTag("Cover");
        List<GameObject> nearestCovers = new List<GameObject>(covers.Length);

        // Distances are measured on the ground plane (X and Z), so height differences are ignored.
        Vector2 curPosV2 = new Vector2(transform.position.x, transform.position.z);
        foreach (GameObject cover in covers)
        {
            Vector2 coverCenterV2 = new Vector2(cover.transform.position.x, cover.transform.position.z);
            float distanceToCoverCenter = Vector2.Distance(curPosV2, coverCenterV2);

            cover.SetActive(false);
            NavigationNode coverNodeAbove = ((GameObject)GameObject.Instantiate(Resources.Load("NavigationNode_Cover_Above"))).GetComponent<NavigationNode>();
            // The prefab's own position is its height above the cover.
            coverNodeAbove.transform.position += cover.transform.position;
            cover.SetActive(true);

            coverNodeAbove.m_nodeCoverType = NodeCoverType.None;
            // Parenting after placement keeps the world position, so for an unrotated, unscaled
            // cover localPosition.y below is the prefab's height above it.
            coverNodeAbove.transform.parent = cover.transform;
            coverNodeAbove.m_drawNode = false;
            coverNodeAbove.m_nodeType = NodeType.Fire;

            // A higher vantage point counts as closer: above 1.2 is Close, above 0.5 is Medium,
            // anything else is Far; for example, a height of 0.8 gives Medium.
            if (coverNodeAbove.transform.localPosition.y > 1.2f)
            {
                coverNodeAbove.m_nodeDistanceType = NodeDistanceType.Close;
            }
            else if (coverNodeAbove.transform.localPosition.y > 0.5f)
            {
                coverNodeAbove.m_nodeDistanceType = NodeDistanceType.Medium;
            }
            else
            {
                coverNodeAbove.m_nodeDistanceType = NodeDistanceType.Far;
            }

            NavigationNode coverNodeCenter = ((GameObject)GameObject.Instantiate(Resources.Load("NavigationNode_Cover_Center"))).GetComponent<NavigationNode>();
            coverNodeCenter.transform.position = cover.transform.position;
            coverNodeCenter.m_nodeCoverType = NodeCoverType.Center;
            coverNodeCenter.transform.parent = cover.transform;
            coverNodeCenter.m_drawNode = false;
            coverNodeCenter.m_nodeType = NodeType.Walk;

            // The above node's height is tested again, so the center node gets the same class as
            // the above node.
            if (coverNodeAbove.transform.localPosition.y > 1.2f)
            {
                coverNodeCenter.m_nodeDistanceType = NodeDistanceType.Close;
            }
            else if (coverNodeAbove.transform.localPosition.y > 0.5f)
            {
                coverNodeCenter.m_nodeDistanceType = NodeDistanceType.Medium;
            }
            else
            {
                coverNodeCenter.m_nodeDistanceType = NodeDistanceType.Far;
            }

            // AddLinkedNode also links back, so the center becomes a neighbour of the above node
            // and of this fire node.
            coverNodeCenter.AddLinkedNode(coverNodeAbove);
            coverNodeCenter.AddLinkedNode(this);

            float distanceToCoverLeft = distanceToCoverCenter;
            float distanceToCoverRight = distanceToCoverCenter;
            // m_alwaysCover is read from the freshly instantiated center prefab, not from this
            // node.
            if (!coverNodeCenter.m_alwaysCover)
            {
                NavigationNode coverNodeLeft = ((GameObject)GameObject.Instantiate(Resources.Load("NavigationNode_Cover_Side"))).GetComponent<NavigationNode>();
                // Side nodes sit at the cover's position like the center node; only
                // m_nodeCoverType tells left from right.
                coverNodeLeft.transform.position = cover.transform.position;
                coverNodeLeft.m_nodeCoverType = NodeCoverType.Left;
                coverNodeLeft.transform.parent = cover.transform;
                coverNodeLeft.m_drawNode = false;
                coverNodeLeft.m_nodeType = NodeType.Walk;
                coverNodeLeft.m_nodeDistanceType = coverNodeAbove.m_nodeDistanceType;

                coverNodeLeft.AddLinkedNode(coverNodeCenter);
                coverNodeLeft.AddLinkedNode(this);

                coverNodeCenter.AddLinkedNode(coverNodeLeft);

                distanceToCoverLeft = Vector2.Distance(curPosV2, new Vector2(coverNodeLeft.transform.position.x, coverNodeLeft.transform.position.z));
                // The list is filled only by this method, so entries would mean the new instance's
                // own Awake already ran a search; that case is logged.
                if (coverNodeLeft.m_nodeCovers.Count != 0)
                    Debug.LogError("NavigationNode.FindAndStoreNearestCovers: coverNodeLeft.nodeCovers.Count=" + coverNodeLeft.m_nodeCovers.Count);
                coverNodeLeft.m_nodeCovers.Add(cover);

                NavigationNode coverNodeRight = ((GameObject)GameObject.Instantiate(Resources.Load("NavigationNode_Cover_Side"))).GetComponent<NavigationNode>();
                coverNodeRight.transform.position = cover.transform.position;
                coverNodeRight.m_nodeCoverType = NodeCoverType.Right;
                coverNodeRight.transform.parent = cover.transform;
                coverNodeRight.m_drawNode = false;
                coverNodeRight.m_nodeType = NodeType.Walk;
                coverNodeRight.m_nodeDistanceType = coverNodeAbove.m_nodeDistanceType;

                coverNodeRight.AddLinkedNode(coverNodeCenter);
                coverNodeRight.AddLinkedNode(this);

                coverNodeCenter.AddLinkedNode(coverNodeRight);

                distanceToCoverRight = Vector2.Distance(curPosV2, new Vector2(coverNodeRight.transform.position.x, coverNodeRight.transform.position.z));
                if (coverNodeRight.m_nodeCovers.Count != 0)
                    Debug.LogError("NavigationNode.FindAndStoreNearestCovers: coverNodeRight.nodeCovers.Count=" + coverNodeRight.m_nodeCovers.Count);
                coverNodeRight.m_nodeCovers.Add(cover);
            }

            coverNodeAbove.m_nodeCovers.Add(cover);
            coverNodeCenter.m_nodeCovers.Add(cover);

            // The cover's distance is the nearest of its center and side nodes, or the center
            // alone when no side nodes were made.
            float distanceToCover = Mathf.Min(distanceToCoverLeft, Mathf.Min(distanceToCoverCenter, distanceToCoverRight));

            int nearestPlaceId;
            // Insertion sort: the new cover goes before the first stored cover whose center is
            // farther, so ties keep scan order. Stored covers are compared by their center
            // distance only.
            for (nearestPlaceId = 0; nearestPlaceId < nearestCovers.Count; nearestPlaceId++)
                if (distanceToCover < Vector2.Distance(curPosV2, new Vector2(nearestCovers[nearestPlaceId].transform.position.x, nearestCovers[nearestPlaceId].transform.position.z)))
                    break;

            nearestCovers.Insert(nearestPlaceId, cover);
        }

        // With fewer than two covers in the scene, all of them are kept; the helper nodes made on
        // the other covers stay linked to this node anyway.
        for (int coverId = 0; coverId < Mathf.Min(nearestCovers.Count, 2); ++coverId)
        {
            m_nodeCovers.Add(nearestCovers[coverId]);
        }

        GameObject[] towers = GameObject.FindGameObjectsWithTag("Tower");
        // Towers are not ranked: each one gets a Fire helper node classed Far and is appended
        // after the covers.
        foreach (GameObject tower in towers)
        {
            NavigationNode coverNode = ((GameObject)GameObject.Instantiate(Resources.Load("NavigationNode_Cover_Above"))).GetComponent<NavigationNode>();
            // Unlike the cover case, the node is placed exactly at the tower's position, replacing
            // the prefab's own position.
            coverNode.transform.position = tower.transform.position;
            coverNode.transform.parent = tower.transform;
            coverNode.m_drawNode = false;
            coverNode.m_nodeType = NodeType.Fire;

            coverNode.AddLinkedNode(this);

            coverNode.m_nodeDistanceType = NodeDistanceType.Far;

            if (coverNode.m_nodeCovers.Count != 0)
                Debug.LogError("NavigationNode.FindAndStoreNearestCovers: coverNode.nodeCovers.Count=" + coverNode.m_nodeCovers.Count);
            m_nodeCovers.Add(tower);
            coverNode.m_nodeCovers.Add(tower);
        }
    }

    public void AddLinkedNode(NavigationNode linkedNode)
    {
        // The Contains check ends the mutual recursion, because the second call finds the link
        // already present, so each side holds the other once. Linking a node to itself adds one
        // entry.
        if (!m_linkedNodes.Contains(linkedNode))
        {
            m_linkedNodes.Add(linkedNode);
            linkedNode.AddLinkedNode(this);
        }
    }

    public void RemoveLinkedNode(NavigationNode linkedNode)
    {
        if (m_linkedNodes.Contains(linkedNode))
        {
            m_linkedNodes.Remove(linkedNode);
            linkedNode.RemoveLinkedNode(this);
        }
    }

    /// <summary>
    /// A fire node gets its cover nodes; the generated nodes (Walk in their prefabs) get none.
    /// </summary>
    public void Awake()
    {
        // Generated nodes run Awake inside Instantiate, before their type is set, so the type
        // stored in their prefab decides here.
        if (m_nodeType == NodeType.Fire)
            FindAndStoreNearestCovers();
    }

    // Use this for initialization
    public void Start()
    {
        // Start runs after every Awake of the scene, so the links added by cover searches are
        // counted.
        UpdateNodeType();
    }

    // Show node type
	public void OnDrawGizmos() {
		if (!m_drawNode) {
            return;
        }

		if (this.m_nodeType == NodeType.Spawn) {
			Gizmos.color = Color.red;
            Gizmos.DrawSphere(transform.position + new Vector3(0f, 1f, 0f), GIZMO_SIZE);
		} else if(this.m_nodeType == NodeType.Fire) {
			Gizmos.color = Color.blue;
            Gizmos.DrawSphere(transform.position + new Vector3(0f, 1f, 0f), GIZMO_SIZE);
		} else if(this.m_nodeType == NodeType.Walk) {
			Gizmos.color = Color.green;
            Gizmos.DrawSphere(transform.position + new Vector3(0f, 1f, 0f), GIZMO_SIZE);
		}	
	}
	
    void UpdateNodeType()
    {
        // A Walk node with fewer than three links becomes a spawn candidate. A Spawn node, whether
        // set that way or just changed, stays Spawn only with exactly one Walk neighbour,
        // otherwise it becomes Walk.
        if (this.m_linkedNodes.Count < 3 && this.m_nodeType == NodeType.Walk) {
            this.m_nodeType = NodeType.Spawn;
        }
        if (this.m_nodeType == NodeType.Spawn) {
            int walkLinkedNodes = 0;
            // Neighbour types are read as they are right now, so the result can depend on which
            // node's Start ran first. For example, a generated side node linked to its Walk center
            // and one fire node has two links, one of them Walk, and ends as Spawn.
            foreach (NavigationNode node in m_linkedNodes) {
                if (node.m_nodeType == NodeType.Walk) {
                    walkLinkedNodes++;
                }
            }
            if (walkLinkedNodes != 1) {
                this.m_nodeType = NodeType.Walk;
            }
        }
    }
}

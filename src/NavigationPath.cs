/*
 * On Start, sorts this object's NavigationNode children into walk, spawn and fire lists, logging
 * and skipping any child without one. It also carries per-path settings: threat status, movement
 * type, allowed directions and distance bands, infinite spawning, and a flag marking the path as
 * used for spawning.
 */
using UnityEngine;
using System.Collections.Generic;


public class NavigationPath : BasePath
{
    private List<NavigationNode> m_nodes = new List<NavigationNode>();

	private List<NavigationNode> m_spawnNodes = new List<NavigationNode>();
    private List<NavigationNode> m_fireNodes = new List<NavigationNode>();

    public EnemyTypeData.ThreatStatusType m_threatStatus = EnemyTypeData.ThreatStatusType.TankMedium;
    public EnemyTypeData.eMoveType m_moveType = EnemyTypeData.eMoveType.SpecificDest;

	public bool[] m_direction = {true, true, true, true}; // Left, Right, Up, Down
	public bool m_distanceFar = true; 
	public bool m_distanceMiddle = true; 
	public bool m_distanceClose = true; 
	public bool m_distanceVeryClose = true; 
	
	public bool m_infinitySpawn = false;
    private bool m_wasUsedForSpawn = false;

    public bool m_drawNodes = true;

    private void Awake()
    {
    }

    // Use this for initialization
    private void Start()
    {
        // Only direct children are scanned. A node's type is read at this moment, so a node whose
        // own Start reclassifies it later stays in the list it was first put in.
        for (int nodeId = 0; nodeId < transform.childCount; ++nodeId) {
            NavigationNode node = transform.GetChild(nodeId).gameObject.GetComponent<NavigationNode>();
            if (node == null) {
                Debug.LogError("NavigationPath.Start: Child without NavigationNode component.");
                continue;
            }
			
			// Store them in different arrays by type
			if(node.m_nodeType == NavigationNode.NodeType.Fire) {
                m_fireNodes.Add(node);
			} else if(node.m_nodeType == NavigationNode.NodeType.Spawn) {
                m_spawnNodes.Add(node);
            } else if(node.m_nodeType == NavigationNode.NodeType.Walk) {
                m_nodes.Add(node);
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// The live lists are returned, so a caller that changes them changes this path's lists.
    /// </summary>
    public List<NavigationNode> SpawnNodes { get { return m_spawnNodes; } }
    public List<NavigationNode> FireNodes { get { return m_fireNodes; } }

    public void ClearSpawnUsage()
    {
        m_wasUsedForSpawn = false;
    }

    public void UseForSpawn()
    {
        m_wasUsedForSpawn = true;
    }
}

using UnityEngine;

/// <summary>
/// Unity adds an EnemyBehaviourHuman to the object if one is missing when this component is added.
/// </summary>
[RequireComponent(typeof(EnemyBehaviourHuman))]
public class EnemyLaserPointer : MonoBehaviour {
	/// <summary>
	/// Values are numbered in declaration order: SEARCH 0, MOVE_TO_PLAYER 1, FLASH 2.
	/// </summary>
	private enum State{
		SEARCH,
		MOVE_TO_PLAYER,
		FLASH
	}
	
	public Material m_lineRendererMaterial;
	public float m_startWidth;
	public float m_endWidth;
	
	public float m_timeToAiming;
	public float m_timeToFlash;
	
	public float m_flashDuration;
	
	//randomizer data
	public float m_maxDeltaX;
	public float m_maxDeltaY;
	
	public float m_minMovingTime;
	public float m_maxMovingTime;
	
	private LineRenderer m_lineRenderer;
	private EnemyBehaviourHuman m_enemyBehaviour;
	
	private float m_fullTimeToTarget;
	private float m_enemyFullStateTime;
	
	private float m_timeToTarget;
	
	private PlayerModelBehaviour m_playerModelBehaviour;
	
	private EnemyModelHuman m_model;
	
	State m_state;
	
	private void Start() {
	}
	
	private void setState (State state) {
	}
	
	private void Update() {
	}
	
	private void generateRandomTarget () {
	}
	
	void onEnemySetState (EnemyBehaviourHuman.State state) {
	}
	
	void onEnemyStateExpired (EnemyBehaviourHuman.State state) {
	}
}

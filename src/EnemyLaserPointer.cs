/*
 * Draws an enemy's laser as a LineRenderer from 1.5 units above the enemy to a moving point near
 * the player's target transform. In SEARCH the point jumps to random offsets around the player at
 * random intervals. When the enemy's behaviour enters Aim, the point glides onto the player over
 * m_timeToAiming. When Aim expires, FLASH widens the beam and shows a flare for m_flashDuration,
 * then the search resumes. The enemy's state changes arrive through onEnemySetState and
 * onEnemyStateExpired.
 */
using UnityEngine;

[RequireComponent(typeof(EnemyBehaviourHuman))]
public class EnemyLaserPointer : MonoBehaviour {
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

	private Vector3 m_point;
	
	private void Start() {
		m_playerModelBehaviour = (PlayerModelBehaviour)FindObjectOfType(typeof(PlayerModelBehaviour));
		m_lineRenderer = gameObject.AddComponent<LineRenderer>();
		m_lineRenderer.material = m_lineRendererMaterial;
		setState(State.SEARCH);
	}
	
	private void setState (State state) {
		m_state = state;
		// SEARCH starts with zero time, so the first Update picks a random point at once.
		m_timeToTarget = state == State.MOVE_TO_PLAYER ? m_timeToAiming : state == State.FLASH ? m_flashDuration : 0f;
		// The flash doubles the end width.
		m_lineRenderer.SetWidth(m_startWidth, state == State.FLASH ? 2f * m_endWidth : m_endWidth);
		if (state == State.FLASH)
			LaserFlareManager.ShowLaserFlare(m_point, m_flashDuration);
	}
	
	/// <summary>
	/// Searching jumps round the player, aiming moves onto the player, the flash widens the beam.
	/// </summary>
	private void Update() {
		// The timer is decremented every frame before the state is checked; while aiming, each
		// frame covers deltaTime/timeLeft of the gap, so the point reaches the player as time runs
		// out, and the Max keeps the fraction at 1 afterwards so the point stays on the player.
		if ((m_timeToTarget -= Time.deltaTime) <= 0f && m_state == State.SEARCH)
			generateRandomTarget();
		else if (m_timeToTarget <= 0f && m_state == State.FLASH)
			setState(State.SEARCH);
		else if (m_state == State.MOVE_TO_PLAYER)
			m_point = Vector3.LerpUnclamped(m_point, m_playerModelBehaviour.m_target.position, Mathf.Min(1f, Time.deltaTime / Mathf.Max(m_timeToTarget, Time.deltaTime)));
		// The beam starts 1.5 units above the enemy's origin.
		m_lineRenderer.SetPosition(0, transform.position + Vector3.up * 1.5f);
		m_lineRenderer.SetPosition(1, m_point);
	}
	
	private void generateRandomTarget () {
		// Offsets are only in world X and Y, each within ±m_maxDelta; the search interval is
		// random between the min and max moving times.
		m_point = m_playerModelBehaviour.m_target.position + new Vector3(Random.Range(-m_maxDeltaX, m_maxDeltaX), Random.Range(-m_maxDeltaY, m_maxDeltaY), 0f);
		m_timeToTarget = Random.Range(m_minMovingTime, m_maxMovingTime);
	}
	
	void onEnemySetState (EnemyBehaviourHuman.State state) {
		// State messages can arrive before Start has created the renderer.
		if (m_lineRenderer == null)
			return;
		// The beam is hidden only while the enemy is dead.
		m_lineRenderer.enabled = state != EnemyBehaviourHuman.State.Dead;
		// Going from Aim to Fire keeps the aim state; going from Aim to any other state returns to
		// searching.
		if (state == EnemyBehaviourHuman.State.Aim)
			setState(State.MOVE_TO_PLAYER);
		else if (state != EnemyBehaviourHuman.State.Fire && m_state == State.MOVE_TO_PLAYER)
			setState(State.SEARCH);
	}
	
	void onEnemyStateExpired (EnemyBehaviourHuman.State state) {
		// A finished Aim triggers the flash.
		if (state == EnemyBehaviourHuman.State.Aim)
			setState(State.FLASH);
	}
}

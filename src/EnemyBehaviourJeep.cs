/*
 * Keeps a jeep's health and life state; children with DriverBehaviour and CarShooterBehaviour
 * drive and shoot, and OnSpawn prepares both. In Stop, the model's drag rises by a small step each
 * frame. After death, a timer counts down until the jeep returns to the pool. OnHit lowers health
 * and runs DoDeath on the first lethal hit.
 */
using UnityEngine;

public class EnemyBehaviourJeep : EnemyBehaviour, IEnemyTarget
{
    #region Fields

    private const float m_jeepHeadOffsetY = 2.0f;
    private const float m_stopVelocity    = 0.1f;
    /// <summary>
    /// Drag climbs from 0 toward this cap by m_stepDrag each frame; at 0.05 per frame it reaches 15
    /// after 300 frames.
    /// </summary>
    private const float m_drag            = 15f;
    private const float m_stepDrag        = 0.05f;
    public float m_layAfterDeathTime;
    private float m_health;
    private float m_healthTotal;
    private EnemyTypeDataJeep m_enemyType;
    private EnemyModelJeep m_enemyModelJeep;

    private float m_throttle, 
        m_steer;

    private Transform m_jeepTransform;

    private bool m_isJeepTurn;
    private float m_maxTurnVelocity;
    private float m_maxForwardVelocity;

    private float m_minSteerIncrease;
    private float m_maxSteerIncrease;

    private float m_minThrottleIncrease;
    private float m_maxThrottleIncrease;

    private float m_minTurnAngle;
    private float m_criticalTurnAngle;
    
    private float m_currentDrag;

    private DriverBehaviour m_driverBehaviour;
    private CarShooterBehaviour m_shooterBehaviour;

    public enum State
    {
        None = -1,
        Moving,
        Stop,
        Dying,
    }

    public State m_state;
    #endregion Fields

    #region Methods

    private void SetState(State state)
    {
        m_state = state;
    }
    
    void Start()
    {
    }

    public override void OnInstantiate()
    {
        m_enemyModelJeep = GetComponent<EnemyModelJeep>();
    }

    private void Update()
    {
        // Moving has no per-frame work here.
        if (m_state == State.Stop)
            UpdateStop();
        else if (m_state == State.Dying && (m_layAfterDeathTime -= Time.deltaTime) <= 0f)
            EnemiesManager.Instance.DeactivateEnemy(GetComponent<EnemyInstance>());
    }

    private void UpdateMoving()
    {
    }

    private void UpdateStop()
    {
        m_enemyModelJeep.SetDrag(m_currentDrag = Mathf.Min(m_drag, m_currentDrag + m_stepDrag));
    }

    public void DoMove(Vector3 targetPosition)
    {
        Debug.Log(name + " drives to its next node");
        SetState(State.Moving);
    }

    public void DoStop(HitParametersObject hitParams)
    {
        Debug.Log(name + " stops");
        // Drag starts again from zero on each stop.
        m_currentDrag = 0f;
        SetState(State.Stop);
    }
    
    public void OnSpawn()
    {
        m_enemyModelJeep.Show(true);
        // Drag is cleared because a pooled jeep may have stopped during an earlier spawn.
        m_enemyModelJeep.SetDrag(0f);
        m_enemyType = (EnemyTypeDataJeep)GetComponent<EnemyInstance>().GetEnemyType();
        m_health = m_healthTotal = m_enemyType.m_health;
        // Shooter and driver are found among the children and given the type on every spawn.
        m_shooterBehaviour = (CarShooterBehaviour)GetComponentInChildren(typeof(CarShooterBehaviour));
        m_shooterBehaviour.Spawn(m_enemyType);
        m_driverBehaviour = (DriverBehaviour)GetComponentInChildren(typeof(DriverBehaviour));
        m_driverBehaviour.Spawn(m_enemyType);
        AudioManager.PlayAtPoint(EnemiesManager.Instance.Data.VehicleSound, transform.position);
    }

    public void OnHit(HitParametersObject hitParams)
    {
        // Only the first lethal hit runs DoDeath.
        if (m_health > 0f && (m_health -= hitParams.damage) <= 0f)
            DoDeath(hitParams);
    }

    public void DoDeath(HitParametersObject hitParams)
    {
        SetState(State.Dying);
        m_layAfterDeathTime = m_enemyType.m_jeepDeathTime2;
        // The burning wreck and the explosion effect both last m_jeepDeathTime1 seconds, while the
        // jeep itself stays until m_jeepDeathTime2 runs out.
        Destroyed(m_enemyType, m_enemyModelJeep.m_burnJeepObject, m_enemyType.m_jeepDeathTime1);
        Destroy(Instantiate(EnemiesManager.Instance.Data.JeepExplosionPrefab, transform.position, transform.rotation), m_enemyType.m_jeepDeathTime1);
        // OnDead receives the wreck duration.
        gameObject.SendMessage("OnDead", m_enemyType.m_jeepDeathTime1);
    }

    #endregion Methods

    public float GetHealthPercentage()
    {
        return 100f * m_health / m_healthTotal;
    }
}

using UnityEngine;

/// <summary>
/// Jeep behaviour with driver and shooter parts; State switches between moving, stopped and dying.
/// </summary>
public class EnemyBehaviourJeep : EnemyBehaviour, IEnemyTarget
{
    #region Fields

    /// <summary>
    /// Vertical offset of the jeep head point.
    /// </summary>
    private const float m_jeepHeadOffsetY = 2.0f;
    /// <summary>
    /// Speed under which the jeep counts as stopped.
    /// </summary>
    private const float m_stopVelocity    = 0.1f;
    private const float m_drag            = 15f;
    /// <summary>
    /// m_drag is the drag bound and m_stepDrag the step per change, applied through m_currentDrag.
    /// </summary>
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
        /// <summary>
        /// None is -1 so the real states start at zero.
        /// </summary>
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
    }
    
    void Start()
    {
    }

    public override void OnInstantiate()
    {
    }

    private void UpdateMoving()
    {
    }

    private void UpdateStop()
    {
    }

    public void DoMove(Vector3 targetPosition)
    {
    }

    public void DoStop(HitParametersObject hitParams)
    {
    }
    
    public void OnSpawn()
    {
    }

    public void OnHit(HitParametersObject hitParams)
    {
    }

    public void DoDeath(HitParametersObject hitParams)
    {
    }

    #endregion Methods

    public float GetHealthPercentage()
    {
        return 100f * m_health / m_healthTotal;
    }
}

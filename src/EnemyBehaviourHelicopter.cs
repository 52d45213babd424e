using UnityEngine;

/// <summary>
/// Helicopter behaviour driven by the State enum: flying, shooting, rocket launch, reloading,
/// flying away and dying.
/// </summary>
public class EnemyBehaviourHelicopter : EnemyBehaviour, IEnemyTarget
{
    #region Fields
    /// <summary>
    /// Number of points in the flight spline.
    /// </summary>
    private const int splinePoints = 3;

    private float m_health;
    private float m_healthTotal;
    private EnemyTypeDataHelicopter m_enemyType;
    private EnemyModelHelicopter m_enemyModelHelicopter;

    private float m_timeBeforeBurst;
    private float m_timeBeforeShot;

    private Transform m_playerTransform,
                      m_playerTargetTransform;
    /// <summary>
    /// Masks for collision geometry, the player and splashes, kept as both raw and layer mask
    /// values.
    /// </summary>
    private int m_collisionGeometryMask,
        m_playerMask,
                  m_playerLayerMask,
        m_splashesMask,
                  m_splashesLayerMask;

    private HitParametersObject m_hitParams;

    private float m_gunShootingTime;
    private float m_timeToRocketLaunch;
    private float m_timeBetweenShots;
    private float m_timeToNextShot;

    private float m_timeBetweenShootMin;
    private float m_timeBetweenShootMax;

    private int m_shotsCount;
    private int m_shotsLeft;

    private GameObject m_launchedRocket;

    private GameObject m_splineRoot = null;
    private GameObject[] m_spline = null;

    /// <summary>
    /// Only one state is active at a time and it is held in m_state.
    /// </summary>
    private enum State
    {
        Flying,
        FlyingAway,
        Shooting,
        LaunchRocket,
        Reloading,
        Dying
    }

    private State m_state;
    #endregion Fields

    #region Methods
    public EnemyBehaviourHelicopter()
    {
    }

    private void Start()
    {
    }

    public override void OnInstantiate()
    {
    }

    public void OnSpawn()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void updateFlying()
    {
    }

    private void updateReloading()
    {
    }

    private void updateShooting()
    {
    }

    private void updateLaunchRocket()
    {
    }

    public void StartShooting()
    {
    }

    private void StartLaunchRocket()
    {
    }

    public void DoFlying()
    {
    }

    public void DoShoot()
    {
    }

    private void DoLaunchRocket()
    {
    }

    private void OnDrawGizmos()
    {
    }

    public void OnHit(HitParametersObject hitParams)
    {
    }

    public void DoDeath()
    {
    }

    public void DoFlyAway()
    {
    }
    #endregion Methods

    public float GetHealthPercentage()
    {
        return 100f * m_health / m_healthTotal;
    }
}

/*
 * Runs a helicopter's attack cycle: hover idle, fire a burst, wait, give a warning, fire one
 * rocket, then hover again. OnSpawn resets health and timers from the type data. Update spends
 * m_gunShootingTime in every active state and switches to FlyingAway when it runs out. Player
 * damage goes through the HitPlayer coroutine, at once for bullets and after m_rocketFlyTime for
 * rockets. OnHit lowers health and calls DoDeath on the first lethal hit, which leaves a wreck
 * attached to the helicopter.
 */
using UnityEngine;

public class EnemyBehaviourHelicopter : EnemyBehaviour, IEnemyTarget
{
    #region Fields
    private const int splinePoints = 3;

    private float m_health;
    private float m_healthTotal;
    private EnemyTypeDataHelicopter m_enemyType;
    private EnemyModelHelicopter m_enemyModelHelicopter;

    private float m_timeBeforeBurst;
    private float m_timeBeforeShot;

    private Transform m_playerTransform,
                      m_playerTargetTransform;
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
        m_enemyModelHelicopter = GetComponent<EnemyModelHelicopter>();
    }

    public void OnSpawn()
    {
        m_enemyModelHelicopter.Show(true);
        // The type is read on every spawn because pooled helicopters are reused.
        m_enemyType = (EnemyTypeDataHelicopter)GetComponent<EnemyInstance>().GetEnemyType();
        m_health = m_healthTotal = m_enemyType.m_health;
        m_gunShootingTime = m_enemyType.m_gunShootingTime;
        DoFlying();
    }

    // Update is called once per frame
    private void Update()
    {
        // Leaving and dying are final here; nothing more runs until the next OnSpawn.
        if (m_state == State.FlyingAway || m_state == State.Dying)
            return;
        // The shooting budget runs down in every active state, so the helicopter can leave in the
        // middle of a burst.
        if ((m_gunShootingTime -= Time.deltaTime) <= 0f)
            DoFlyAway();
        else if (m_state == State.Flying)
            updateFlying();
        else if (m_state == State.Shooting)
            updateShooting();
        else if (m_state == State.LaunchRocket)
            updateLaunchRocket();
        else
            updateReloading();
    }

    private void updateFlying()
    {
        if ((m_timeBeforeBurst -= Time.deltaTime) <= 0f)
            StartShooting();
    }

    /// <summary>
    /// Uses m_timeBeforeBurst, which DoFlying has just set to m_idleTime, so the rocket warning
    /// starts one idle period after the burst.
    /// </summary>
    private void updateReloading()
    {
        if ((m_timeBeforeBurst -= Time.deltaTime) <= 0f)
            StartLaunchRocket();
    }

    private void updateShooting()
    {
        if ((m_timeToNextShot -= Time.deltaTime) > 0f)
            return;
        DoShoot();
        // With 4 bullets per second, shots fall 0.25 seconds apart. The first shot of a burst
        // fires at once because StartShooting sets the wait to 0.
        m_timeToNextShot = 1f / m_enemyType.m_bulletsPerSecond;
        if (--m_shotsLeft > 0)
            return;
        // DoFlying restarts the idle timer; the state is then overwritten with Reloading, so the
        // next timeout leads to a rocket instead of a burst.
        DoFlying();
        m_state = State.Reloading;
    }

    private void updateLaunchRocket()
    {
        if ((m_timeToRocketLaunch -= Time.deltaTime) > 0f)
            return;
        DoLaunchRocket();
        // After the rocket the cycle returns to Flying, so the next timeout starts a new burst.
        DoFlying();
    }

    public void StartShooting()
    {
        Debug.Log(name + " fires");
        m_shotsLeft = m_enemyType.m_burstShotsCount;
        m_timeToNextShot = 0f;
        m_state = State.Shooting;
    }

    private void StartLaunchRocket()
    {
        Debug.Log(TextManager.GetString(EnemiesManager.Instance.Data.MissileLaunchTextID));
        m_timeToRocketLaunch = m_enemyType.m_missileThreatTime;
        m_state = State.LaunchRocket;
    }

    public void DoFlying()
    {
        m_timeBeforeBurst = m_enemyType.m_idleTime;
        m_state = State.Flying;
    }

    public void DoShoot()
    {
        m_enemyModelHelicopter.DoMuzzleFlash();
        StartCoroutine(HitPlayer(0f, m_enemyType.m_shotDamage));
    }

    private void DoLaunchRocket()
    {
        StartCoroutine(HitPlayer(m_enemyType.m_rocketFlyTime, m_enemyType.m_rocketDamage));
    }

    private void OnDrawGizmos()
    {
    }

    public void OnHit(HitParametersObject hitParams)
    {
        // The health > 0 check means only the first lethal hit calls DoDeath.
        if (m_health > 0f && (m_health -= hitParams.damage) <= 0f)
            DoDeath();
    }

    public void DoDeath()
    {
        m_state = State.Dying;
        GameObject wreck = Destroyed(m_enemyType, m_enemyModelHelicopter.m_destroyedHelicopterObject, 10f);
        // The wreck is parented to the helicopter so it moves with it.
        wreck.transform.parent = transform;
        gameObject.SendMessage("OnDead", wreck);
    }

    public void DoFlyAway()
    {
        Debug.Log(name + " flies away");
        m_state = State.FlyingAway;
        gameObject.SendMessage("OnFlyAway", gameObject);
    }
    #endregion Methods

    public float GetHealthPercentage()
    {
        // Share of starting health in percent: 30 left of 120 gives 25.
        return 100f * m_health / m_healthTotal;
    }
}

/*
 * Runs a tank's cycle of moving, aiming its gun at the player in two steps, firing volleys with
 * reloads, idling and moving off again. While moving, the distance covered each frame turns the
 * wheels and scrolls the track textures. The public StartShooting begins aiming: the horizontal
 * gun dummy turns first, then the vertical one, each over m_gunRotationTime. Shooting fires
 * m_shotsCount shots m_timeBetweenShots apart. Reloading then either aims again or, once
 * m_gunShootingTime has passed, goes idle. After the idle time the tank moves off; after death the
 * same idle timer counts down to deactivation.
 */
using System;
using System.Linq;
using UnityEngine;

public class EnemyBehaviourTank : EnemyBehaviour, IEnemyTarget
{
    #region Fields
    private const float EPS = 0.0000000001f;
    public float m_layAfterDeathTime;
    private float m_health;
    private float m_healthTotal;
    private EnemyTypeDataTank m_enemyType;
    private EnemyModelTank m_enemyModelTank;
    
    private Transform m_tankGunDummyHorizTransform;
    private Transform m_tankGunDummyVertTransform;
    private Transform m_tankFireDummyTransform;
    private Transform m_tankTransform;
    private Transform m_playerTransform;
    private float m_horizontalAngle;
    private float m_verticalAngle;
    private float m_currentAngle;
    /// <summary>
    /// Horizontal angle of the previous aim; the next horizontal turn starts from it.
    /// </summary>
    private float m_lastAngle;

    private float m_rotationHorizontalTime;
    private float m_rotationVerticalTime;

    private float m_rotationHorizontalTimeLeft;
    private float m_rotationVerticalTimeLeft;

    private float m_idleTimeLeft;
    private float m_reloadingTimeLeft;

    private int m_shotsCount; 
    private EnemyModelTank.WheelData[] m_leftTankWheels,
                                      m_rightTankWheels;
    private GameObject m_leftTankTrack;
    private GameObject m_rightTankTrack;
    /// <summary>
    /// Track texture offsets that grow with the distance travelled.
    /// </summary>
    private float m_leftTrackTextureOffset;
    private float m_rightTrackTextureOffset;

    private enum State
    {
        None,
        Idle, 
        Moving, 
        Shooting,
        Reloading,
        RotatingGunHorizontal,
        RotatingGunVertical,
        Dying,
    }

    private State m_state;
    private Vector3 m_lastPosition;
    /// <summary>
    /// Total shooting time left. It counts down each frame in every state and is only checked after
    /// a reload.
    /// </summary>
    private float m_shootingTimeLeft;
    #endregion Fields

    #region Methods

    private void SetState(State state)
    {
        m_state = state;
    }
    
    public override void OnInstantiate()
    {
        m_enemyModelTank = GetComponent<EnemyModelTank>();
        // The player is found once, when the tank is built.
        m_playerTransform = ((Component)FindObjectOfType(typeof(PlayerModelBehaviour))).transform;
        m_leftTankWheels = m_enemyModelTank.LeftWheels;
        m_rightTankWheels = m_enemyModelTank.RightWheels;
        m_leftTankTrack = m_enemyModelTank.LeftTrack;
        m_rightTankTrack = m_enemyModelTank.RightTrack;
        m_tankGunDummyHorizTransform = m_enemyModelTank.GunDummyHoriz.transform;
        m_tankGunDummyVertTransform = m_enemyModelTank.GunDummyVert.transform;
    }

    public void OnSpawn()
    {
        m_enemyType = (EnemyTypeDataTank)GetComponent<EnemyInstance>().GetEnemyType();
        m_health = m_healthTotal = m_enemyType.m_health;
        m_enemyModelTank.Show(true);
        StartMoving();
    }

    private void Update()
    {
        m_shootingTimeLeft -= Time.deltaTime;
        switch (m_state)
        {
            case State.Moving: UpdateMoving(); break;
            // Dying uses the idle countdown, which DoDeath sets to the lay time.
            case State.Idle: case State.Dying: UpdateIdle(); break;
            case State.Shooting: UpdateShooting(); break;
            case State.Reloading: UpdateReloading(); break;
            case State.RotatingGunHorizontal: UpdateRotationHorizontal(); break;
            case State.RotatingGunVertical: UpdateRotationVertical(); break;
        }
    }

    private void UpdateMoving()
    {
        DoRotateWheels();
    }

    private void UpdateIdle()
    {
        if ((m_idleTimeLeft -= Time.deltaTime) > 0f)
            return;
        // Idle ends by moving off; Dying ends by returning to the pool.
        if (m_state == State.Idle)
            DoLeave();
        else
            EnemiesManager.Instance.DeactivateEnemy(GetComponent<EnemyInstance>());
    }

    // The reloading time also counts down to the next shot.
    private void UpdateShooting()
    {
        if ((m_reloadingTimeLeft -= Time.deltaTime) > 0f)
            return;
        // Post-decrement: with m_shotsCount 3, shots fire on reading 3, 2 and 1, and reading 0
        // starts the reload, so each volley fires exactly m_shotsCount shots.
        if (m_shotsCount-- > 0)
            DoShot();
        else
            DoReload();
    }

    private void UpdateReloading()
    {
        if ((m_reloadingTimeLeft -= Time.deltaTime) > 0f)
            return;
        // After each reload the gun aims again at the player's current position while shooting
        // time remains; otherwise the tank idles.
        if (m_shootingTimeLeft > 0f)
            DoRotateGunToPlayer();
        else
            DoIdle();
    }

    private void UpdateRotationHorizontal()
    {
        if (Turn(m_tankGunDummyHorizTransform, Vector3.up, m_lastAngle, m_horizontalAngle, ref m_rotationHorizontalTimeLeft))
            SetState(State.RotatingGunVertical);
    }

    private void UpdateRotationVertical()
    {
        // The vertical turn always starts from level (0 degrees), not from the previous elevation.
        if (Turn(m_tankGunDummyVertTransform, Vector3.right, 0f, m_verticalAngle, ref m_rotationVerticalTimeLeft))
            SetState(State.Shooting);
    }

    private bool Turn(Transform dummy, Vector3 axis, float from, float to, ref float timeLeft)
    {
        // Lerp(to, from, timeLeft / m_gunRotationTime) moves from 'from' to 'to' as the time runs
        // out, and Lerp clamps the factor at 0. Example: 2 s total and 0.5 s left give a factor of
        // 0.25, so the turn is 75% done.
        dummy.localRotation = Quaternion.AngleAxis(Mathf.Lerp(to, from, (timeLeft -= Time.deltaTime) / m_enemyType.m_gunRotationTime), axis);
        return timeLeft <= 0f;
    }

    public void StartMoving()
    {
        Debug.Log(name + " moves");
        // Starting position for the distance measured in DoRotateWheels.
        m_lastPosition = transform.position;
        AudioManager.PlayAtPoint(EnemiesManager.Instance.Data.TankMoveSound, transform.position);
        SetState(State.Moving);
    }

    public void StartShooting()
    {
        m_shootingTimeLeft = m_enemyType.m_gunShootingTime;
        DoRotateGunToPlayer();
    }

    // The ground covered since the last frame turns the wheels and scrolls the tracks.
    private void DoRotateWheels()
    {
        float distance = Vector3.Distance(transform.position, m_lastPosition);
        m_lastPosition = transform.position;
        foreach (EnemyModelTank.WheelData wheel in m_leftTankWheels.Concat(m_rightTankWheels))
            wheel.wheelTransform.localRotation = Quaternion.AngleAxis(distance / wheel.radius / Mathf.Deg2Rad, Vector3.right) * wheel.wheelTransform.localRotation;
        // Both track textures scroll along v by the same distance.
        m_leftTankTrack.renderer.material.mainTextureOffset = new Vector2(0f, m_leftTrackTextureOffset += distance);
        m_rightTankTrack.renderer.material.mainTextureOffset = new Vector2(0f, m_rightTrackTextureOffset += distance);
    }

    private void DoRotateGunToPlayer()
    {
        Vector3 to = transform.InverseTransformPoint(m_playerTransform.position);
        m_lastAngle = m_horizontalAngle;
        // The player's position in the tank's local space gives a yaw of atan2(x, z) in degrees.
        // Example: (0, 0, 10) gives 0 and (10, 0, 10) gives 45.
        m_horizontalAngle = (float)Math.Atan2(to.x, to.z) / Mathf.Deg2Rad;
        m_verticalAngle = (float)Math.Atan2(-to.y, new Vector2(to.x, to.z).magnitude) / Mathf.Deg2Rad;
        // Both axes get the full rotation time. Setting the reload timer to 0 makes the first shot
        // fire as soon as aiming ends.
        m_rotationHorizontalTimeLeft = m_rotationVerticalTimeLeft = m_enemyType.m_gunRotationTime;
        m_reloadingTimeLeft = 0f;
        m_shotsCount = m_enemyType.m_shotsCount;
        AudioManager.PlayAtPoint(EnemiesManager.Instance.Data.TankGunMoveSound, transform.position);
        SetState(State.RotatingGunHorizontal);
    }

    private void DoShot()
    {
        Debug.Log(name + " fires");
        m_enemyModelTank.DoMuzzleFlash();
        AudioManager.PlayAtPoint(EnemiesManager.Instance.Data.TankShotSound, transform.position);
        // UpdateShooting counts this down before the next shot.
        m_reloadingTimeLeft = m_enemyType.m_timeBetweenShots;
        // Damage lands after the rocket's flight time wherever the player is.
        StartCoroutine(HitPlayer(m_enemyType.m_rocketFlyTime, m_enemyType.m_shotDamage));
    }
    
    public void DoLeave()
    {
        StartMoving();
        gameObject.SendMessage("OnLeave");
    }

    public void DoReload()
    {
        m_reloadingTimeLeft = m_enemyType.m_reloadingTime;
        SetState(State.Reloading);
    }

    public void OnHit(HitParametersObject hitParams)
    {
        // Only the first lethal hit calls DoDeath.
        if (m_health > 0f && (m_health -= hitParams.damage) <= 0f)
            DoDeath();
    }

    public void DoIdle()
    {
        m_idleTimeLeft = m_enemyType.m_idleTime;
        SetState(State.Idle);
    }

    public void DoDeath()
    {
        // The wreck's lifetime and the return to the pool both use m_layAfterDeathTime, which
        // EnemyTypeDataTank sets to 3 seconds.
        m_idleTimeLeft = m_layAfterDeathTime;
        SetState(State.Dying);
        Destroyed(m_enemyType, m_enemyModelTank.m_destroyedTank, m_layAfterDeathTime);
        gameObject.SendMessage("OnDead");
    }

    #endregion Methods

    public float GetHealthPercentage()
    {
        return 100f * m_health / m_healthTotal;
    }
}

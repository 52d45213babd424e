using UnityEngine;

/// <summary>
/// Tank behaviour that moves, turns the gun horizontally and then vertically, shoots, reloads and
/// dies.
/// </summary>
public class EnemyBehaviourTank : EnemyBehaviour, IEnemyTarget
{
    #region Fields
    /// <summary>
    /// Tolerance for comparing float values.
    /// </summary>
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
    private float m_lastAngle;

    private float m_rotationHorizontalTime;
    private float m_rotationVerticalTime;

    private float m_rotationHorizontalTimeLeft;
    private float m_rotationVerticalTimeLeft;

    private float m_idleTimeLeft;
    private float m_reloadingTimeLeft;

    private int m_shotsCount; 
    /// <summary>
    /// Wheel sets per side, turned together with the scrolling offsets of the track textures.
    /// </summary>
    private EnemyModelTank.WheelData[] m_leftTankWheels,
                                      m_rightTankWheels;
    private GameObject m_leftTankTrack;
    private GameObject m_rightTankTrack;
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
    #endregion Fields

    #region Methods

    private void SetState(State state)
    {
    }
    
    public override void OnInstantiate()
    {
    }

    public void OnSpawn()
    {
    }

    private void Update()
    {
    }

    private void UpdateMoving()
    {
    }

    private void UpdateIdle()
    {
    }

    private void UpdateShooting()
    {
    }

    private void UpdateReloading()
    {
    }

    private void UpdateRotationHorizontal()
    {
    }

    private void UpdateRotationVertical()
    {
    }

    public void StartMoving()
    {
    }

    public void StartShooting()
    {
    }

    private void DoRotateWheels()
    {
    }

    private void DoRotateGunToPlayer()
    {
    }

    private void DoShot()
    {
    }
    
    public void DoLeave()
    {
    }

    public void DoReload()
    {
    }

    public void OnHit(HitParametersObject hitParams)
    {
    }

    public void DoIdle()
    {
    }

    public void DoDeath()
    {
    }

    #endregion Methods

    public float GetHealthPercentage()
    {
        return 100f * m_health / m_healthTotal;
    }
}

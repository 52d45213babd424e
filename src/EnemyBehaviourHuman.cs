using UnityEngine;

/// <summary>
/// Soldier behaviour run as a state machine over State, covering running, aiming, firing, grenades,
/// covers, wounds and death.
/// </summary>
public class EnemyBehaviourHuman : EnemyBehaviour, IEnemyTarget
{
    #region Fields

    /// <summary>
    /// Grenade throw angle in degrees.
    /// </summary>
    private const float m_grenadeAngle    = 45f;
    private const float AIM_CHECK_PERIOD  = 1.0f;   // seconds between aiming checks
    /// <summary>
    /// Fixed time a soldier stays in cover, set here instead of in the type data.
    /// </summary>
    private const float COVER_TIME__TODO_PUT_IN_AI = 2f;        // время, которое солдат сидит в укрытии

    #region State machine

    public enum State
    {
        None,
        Spawn,
        Run,
        Check,
        Aim,
        Fire,
        Grenade,
        Rocket,
        Suicide,
        Reload,
        CoverEnter,
        CoverReload,
        CoverHide,
        CoverExit,
        Wound,
        Dead,
    }

    private EnemyModelHuman m_model;
    private EnemyInstanceHuman m_enemyInstance;
    private EnemyTypeDataHuman m_enemyType;

    private HitParametersObject m_hitParams;

    private State m_state;
    /// <summary>
    /// Сколько осталось сидеть в текущем состоянии аниматонов, автоматическая смена состояния как только время кончилось.
    /// </summary>
    private float m_stateTimeLeft;

    /// <summary>
    /// State held before a wound, so the soldier can go back to it afterwards.
    /// </summary>
    private State m_stateBeforeWound;

    #endregion

    #region Weapon parameters

    protected WeaponParameters.WeaponType m_weaponType;

    #endregion 

    #region die parameters
    /// <summary>
    /// Через это количетво секунд после смерти будет выполняться отцепление от затвора
    /// и погружение под землю.
    /// </summary>
    public float m_layAfterDeathTime;
    /// <summary>
    /// Через сколько секунд юнит по вращению развернется на направление стрельбы.
    /// </summary>
    public float m_rotationTime;
    #endregion

    /// <summary>
    /// Коллайдер, который используется для определения попадания пули.
    /// </summary>
    private CapsuleCollider m_playerBodyCollider;

    #region Grenade controlling

    public float minThrowGrenadeDist;
    public float maxThrowGrenadeDist; 

    private float m_health;

    private AudioSource m_audio;

    /// <summary>
    /// Running goes on only while distance is left.
    /// </summary>
    private float m_runDistanceLeft;           // we run as long as we have distance left

    private float m_rotationTimeLeft;
    private float m_timeToNextShot;
    private float m_timeBetweenShots;

    private float m_aimCheckTimeLeft;
    
    /// <summary>
    /// [Inspector] Target transform. Необходимо для определения попадания.
    /// </summary>
    private Transform m_playerTransform;
    /// <summary>
    /// Центр цели, по которым летят пули.
    /// </summary>
    private Transform m_playerTargetTransform;

    /// <summary>
    /// Без учёта регдоллов.
    /// </summary>
    private int m_obstaclesLayerMask;

    protected int m_shotsLeft;
    protected int m_bulletsInClipLeft;
    protected float m_lastShotTime;
    protected float m_lastHitTime;
    private int m_playerLayer;
    private int m_playerLayerMask;

    private RaycastHit m_hitInfo;
    private bool m_isFirstShot;

    #endregion

    /// <summary>
    /// For rockets
    /// </summary>
    private bool m_isShootingPositionFixed = false;

    /// <summary>
    /// For Smart player
    /// </summary>
    private bool m_grenadeWasThrown = false;
    #endregion Fields

    #region Constructors

    public EnemyBehaviourHuman()
    {
    }
    #endregion
    #region Public Methods
    #region Controlling
    /// <summary>
    /// Стартовая инициализация оружия
    /// </summary>
    public override void OnInstantiate()
    {
    }

    // Use this for initialization
    private void Start()
    {
    }
    #endregion

    public void OnSpawn()
    {
    }

    #region Attack/Death

    /// <summary>
    /// Вызывается, когда есть попадание пули или разрыв гранаты рядом.
    /// По конструкции данного класса определяется, умер ли юнит от попадания.
    /// Если да, шлёт сообщение о смерти.
    /// Используется вместе с MF2 FPS завязкой.
    /// </summary>
    /// <param name="hitParams">
    /// Параметры HitParams задаются в самих классах, которые генерируют, посылают попадания и разрывы.
    /// </param>
    public void OnHit(HitParametersObject hitParams)
    {
    }

    #endregion

    #endregion

    #region Primitives

    private void updateRotation()
    {
    }

    public void DoRotateToFacePlayer()
    {
    }

    /// <summary>
    /// Метод выполняется для красивого поворота.
    /// </summary>
    public void DoRotateToFacePlayer( float rotationTime )
    {
    }

    /// <summary>
    /// Устанавливает состояние юнита в то, что задано в аргументе.
    /// Попутно проставляет необходимые параметры tweener.
    /// </summary>
    /// <param name="state"></param>
    private void SetState( State state )
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// обработка всяческих stateTimeLeft
    /// </summary>
    private void OnStateTimeExpired()
    {
    }

    private void Check()
    {
    }
    /// <summary>
    /// Prepare to run to target
    /// </summary>
    public void RunTo( Vector3 targetPosition )
    {
    }

    private void updateStateRun()
    {
    }

    public void Fire()
    {
    }

    private void updateStateAim()
    {
    }

    /// <summary>
    /// For rockets
    /// </summary>
    public void fixShootingPosition( Vector3 pos )
    {
    }

    /// <summary>
    /// вызывается при окончании состояния стрельбы - тут либо переходим дальше, либо уходим в укрытие
    /// </summary>
    private void onShootingFinished()
    {
    }

    private void updateStateFire()
    {
    }

    #region Bullets shooting

    private void TryToMakeShot()
    {
    }

    private void MakeShot()
    {
    }

    private void MakeShotBullet()
    {
    }

    private void MakeShotRocket()
    {
    }

    #endregion

    public void CoverEnter()
    {
    }

    private void CoverReload()
    {
    }

    private void CoverHide()
    {
    }

    private void CoverExit()
    {
    }

    private void Reload()
    {
    }

    private void ThrowGrenade()
    {
    }

    private void UpdateStateGrenade()
    {
    }

    /// <summary>
    /// Вызывается каждый раз, когда солдат кидает гранату, при этом кеширует ссылку на 
    /// </summary>
    private void ThrowGrenadeModel()
    {
    }

    public void PrepareSuicide()
    {
    }

    private void Suicide()
    {
    }

    private void Die(HitParametersObject hitParams)
    {
    }

    /// <summary>
    /// Ранение юнита, вызывается не каждый и не после каждого попадания.
    /// </summary>
    private void Wound()
    {
    }

    #endregion

    public float GetHealthPercentage()
    {
        return 100f * m_health / m_enemyType.m_health;
    }
}

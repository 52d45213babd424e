/*
 * Runs a soldier's combat state machine: run to a point, check, aim, fire a burst, reload or use
 * cover, throw a grenade, or run at the player and blow up. SetState takes each state's duration
 * from a table and starts the matching model animation. Update does the current state's per-frame
 * work, and when the state timer reaches zero, OnStateTimeExpired picks the next state. Shots need
 * a firing ticket from EnemiesManager, and grenades wait for its shared cooldown. Damage comes in
 * through OnHit and ends in Die; once the Dead timer ends, the enemy returns to the pool.
 */
using System.Collections;
using UnityEngine;

public class EnemyBehaviourHuman : EnemyBehaviour, IEnemyTarget
{
    #region Fields

    private const float m_grenadeAngle    = 45f;
    private const float AIM_CHECK_PERIOD  = 1.0f;   // seconds between aiming checks
    private const float COVER_TIME__TODO_PUT_IN_AI = 2f;        // время, которое солдат сидит в укрытии

    #region State machine

    /// <summary>
    /// Order matters: SetState's duration table is indexed by these values, and Wound uses &gt;= to
    /// treat CoverEnter and every later state as not woundable.
    /// </summary>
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
    /// The state to go back to when the wound animation ends.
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

    /// <summary>
    /// Shots left in the current burst. This is separate from m_bulletsInClipLeft, which only
    /// reload timers refill.
    /// </summary>
    protected int m_shotsLeft;
    protected int m_bulletsInClipLeft;
    /// <summary>
    /// Time.time of the last shot and of the last hit on the player; EnemiesMarkers reads them
    /// through LastShotTime and LastHitTime.
    /// </summary>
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
    private Vector3 m_shootingPosition;
    private Vector3 m_runTarget;
    /// <summary>
    /// Bullets aim at a point offset by up to this much in x and y from the player's target.
    /// </summary>
    private const float SPREAD = 0.8f;
    /// <summary>
    /// A rocket or grenade hurts the player only if it lands within this distance of the centre of
    /// the player's body collider.
    /// </summary>
    private const float BLAST_RADIUS = 3f;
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
        // Looked up once, when CreateComponents builds the enemy; the AudioSource was added before
        // this runs.
        m_model = GetComponent<EnemyModelHuman>();
        m_enemyInstance = GetComponent<EnemyInstanceHuman>();
        m_audio = audio;
    }

    // Use this for initialization
    private void Start()
    {
        // Start runs on first activation; the player references and the obstacle mask are cached
        // then.
        PlayerModelBehaviour player = (PlayerModelBehaviour)FindObjectOfType(typeof(PlayerModelBehaviour));
        m_playerTransform = player.transform;
        m_playerTargetTransform = player.m_target;
        m_playerBodyCollider = (CapsuleCollider)player.collider;
        // The default raycast layers without the enemies layer, so shots pass through other
        // enemies.
        m_obstaclesLayerMask = Physics.DefaultRaycastLayers & ~(1 << LayerMask.NameToLayer(Environment.LayerEnemies));
    }
    #endregion

    public void OnSpawn()
    {
        m_enemyType = (EnemyTypeDataHuman)m_enemyInstance.GetEnemyType();
        m_health = m_enemyType.m_health;
        m_bulletsInClipLeft = m_enemyType.m_clipSize;
        // With 5 bullets per second, shots are 0.2 seconds apart.
        m_timeBetweenShots = 1f / m_enemyType.m_bulletsPerSecond;
        // The rocket trail type fires rockets; every other trail type fires bullets.
        m_weaponType = m_enemyType.m_trailType == BulletTrailsManager.ETrailType.Rocket ? WeaponParameters.WeaponType.RocketLauncher : WeaponParameters.WeaponType.AssaultRifle;
        SetState(State.Spawn);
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
        // A dead soldier ignores further hits.
        if (m_health <= 0f)
            return;
        if ((m_health -= hitParams.damage) > 0f)
        {
            // A hit the soldier survives causes a wound half the time, and Wound may still refuse
            // it.
            if (Random.Range(0, 2) == 0)
                Wound();
            return;
        }
        bool head = hitParams.bodyPart == HitParametersObject.BodyPart.Head;
        Debug.Log(name + (head ? " killed by a headshot" : " killed"));
        if (head)
            EnemiesManager.Instance.SendMessage("OnHeadshot", SendMessageOptions.DontRequireReceiver);
        GameStatistics.addKillByWeapon(hitParams.weaponType);
        Die(hitParams);
        // The death event is raised after Die has switched to the Dead state.
        m_enemyType.ProcessDeath();
    }

    #endregion

    #endregion

    #region Primitives

    private void updateRotation()
    {
        if (m_rotationTimeLeft <= 0f)
            return;
        Vector3 toPlayer = m_playerTransform.position - transform.position;
        toPlayer.y = 0f;
        // Each frame turns a share of Δt / time left toward the player on the horizontal plane, so
        // the turn completes as the time runs out. Example: 0.3 s left and a 0.1 s frame blend a
        // third of the way.
        transform.LookAt(transform.position + Vector3.LerpUnclamped(transform.forward, toPlayer.normalized, Mathf.Min(1f, Time.deltaTime / m_rotationTimeLeft)));
        m_rotationTimeLeft -= Time.deltaTime;
    }

    public void DoRotateToFacePlayer()
    {
        DoRotateToFacePlayer(m_rotationTime);
    }

    /// <summary>
    /// Метод выполняется для красивого поворота.
    /// </summary>
    public void DoRotateToFacePlayer( float rotationTime )
    {
        // At least one frame, so a zero rotation time still turns on the next update.
        m_rotationTimeLeft = Mathf.Max(rotationTime, Time.deltaTime);
    }

    /// <summary>
    /// Устанавливает состояние юнита в то, что задано в аргументе.
    /// Попутно проставляет необходимые параметры tweener.
    /// </summary>
    /// <param name="state"></param>
    private void SetState( State state )
    {
        // Leaving Fire gives back the firing ticket so another enemy can shoot.
        if (m_state == State.Fire)
            EnemiesManager.Instance.UnregisterFiringTicket(m_enemyInstance);
        m_state = state;
        EnemyTypeDataHuman t = m_enemyType;
        NavigationNode node = m_enemyInstance.GetCurrentNavigationNode();
        // Without a navigation node, the cover animations get the None cover type.
        NavigationNode.NodeCoverType cover = node != null ? node.m_nodeCoverType : NavigationNode.NodeCoverType.None;
        // times in the order of State; 0: none
        float[] times = { 0f, 0f, 0f, t.m_checkDuration, t.m_aimDuration, 0f, 1f, 0f, 0f, t.m_reloadDuration, t.m_coverEnterDuration,
            t.m_coverReloadDuration, COVER_TIME__TODO_PUT_IN_AI, t.m_coverExitDuration, t.m_woundRecoverDuration, m_layAfterDeathTime };
        // A zero entry means no timer, so the state only ends through code. Grenade lasts 1 second
        // and Dead lasts m_layAfterDeathTime. Example: Aim is value 4, so it reads
        // t.m_aimDuration.
        m_stateTimeLeft = times[(int)state];
        switch (state)
        {
            case State.Run: case State.Suicide: m_model.DoRun(t.m_runSpeed); break;
            case State.Aim: m_model.DoShootPrepare(m_stateTimeLeft); break;
            case State.Reload: m_model.DoReload(m_stateTimeLeft); break;
            case State.CoverEnter: m_model.DoCoverEnter(cover, m_stateTimeLeft); break;
            case State.CoverReload: m_model.DoCoverReload(cover, m_stateTimeLeft); break;
            // The CoverHide timer is the fixed 2 seconds from the table, while the animation gets
            // m_coverHideDuration.
            case State.CoverHide: m_model.DoCoverHide(cover, t.m_coverHideDuration); break;
            case State.CoverExit: m_model.DoCoverExit(cover, m_stateTimeLeft); break;
            case State.Wound: m_model.DoWound(); break;
            case State.Grenade: m_model.DoThrowGrenade(m_stateTimeLeft); break;
            // No animation change here; MakeShot and Die drive the model in these states.
            case State.Fire: case State.Dead: break;
            // None, Spawn and Check show the idle animation.
            default: m_model.DoIdle(); break;
        }
        // Other components on the enemy can react to state changes; having no receiver is allowed.
        gameObject.SendMessage("onEnemySetState", state, SendMessageOptions.DontRequireReceiver);
    }

    private void Update()
    {
        updateRotation();
        if (m_state == State.Run || m_state == State.Suicide)
            updateStateRun();
        else if (m_state == State.Aim)
            updateStateAim();
        else if (m_state == State.Fire)
            updateStateFire();
        else if (m_state == State.Grenade)
            UpdateStateGrenade();
        // The timer only counts in states that set one. It fires once when it crosses zero,
        // because a timer at zero or below is no longer decreased.
        if (m_stateTimeLeft > 0f && (m_stateTimeLeft -= Time.deltaTime) <= 0f)
            OnStateTimeExpired();
    }

    /// <summary>
    /// обработка всяческих stateTimeLeft
    /// </summary>
    private void OnStateTimeExpired()
    {
        gameObject.SendMessage("onEnemyStateExpired", m_state, SendMessageOptions.DontRequireReceiver);
        // The clip refills only when a reload timer finishes.
        if (m_state == State.Reload || m_state == State.CoverReload)
            m_bulletsInClipLeft = m_enemyType.m_clipSize;
        switch (m_state)
        {
            case State.Check: case State.Grenade: Check(); break;
            // The aim point is fixed when aiming ends. A rocket fired in Fire flies to that point,
            // while bullets aim at the target's current position.
            case State.Aim: fixShootingPosition(m_playerTargetTransform.position); SetState(State.Fire); break;
            case State.Reload: SetState(State.Check); break;
            // An empty clip is reloaded in cover before hiding; otherwise the soldier just hides.
            case State.CoverEnter: if (m_bulletsInClipLeft <= 0) CoverReload(); else CoverHide(); break;
            case State.CoverReload: CoverHide(); break;
            case State.CoverHide: CoverExit(); break;
            case State.CoverExit: Fire(); break;
            // Goes back to the interrupted state with a new timer from SetState.
            case State.Wound: SetState(m_stateBeforeWound); break;
            // Setting None first stops further state handling before the enemy goes back to the
            // inactive pool.
            case State.Dead: m_state = State.None; EnemiesManager.Instance.DeactivateEnemy(m_enemyInstance); break;
        }
    }

    private void Check()
    {
        float distance = Vector3.Distance(transform.position, m_playerTransform.position);
        // A grenade needs the player within the throw range (10 to 40 as EnemyTypeDataHuman sets
        // it), a passed random roll and an expired shared cooldown; otherwise a new burst starts.
        if (distance >= minThrowGrenadeDist && distance <= maxThrowGrenadeDist && Random.Range(0f, 1f) < m_enemyType.m_grenadeProbability && EnemiesManager.Instance.GrenadeAllowed)
            ThrowGrenade();
        else
            Fire();
    }

    /// <summary>
    /// Prepare to run to target
    /// </summary>
    public void RunTo( Vector3 targetPosition )
    {
        m_runTarget = targetPosition;
        m_runDistanceLeft = Vector3.Distance(transform.position, targetPosition);
        // Faces the target on the horizontal plane; updateStateRun then moves along a straight
        // line.
        transform.LookAt(new Vector3(targetPosition.x, transform.position.y, targetPosition.z));
        SetState(State.Run);
    }

    private void updateStateRun()
    {
        float step = m_enemyType.m_runSpeed * Time.deltaTime;
        // Moves runSpeed × Δt per frame, or snaps to the target when it is closer than one step,
        // so the remaining distance reaches exactly zero. Example: speed 4 and a 0.05 s frame give
        // a step of 0.2.
        transform.position = m_runDistanceLeft > step ? transform.position + (m_runTarget - transform.position).normalized * step : m_runTarget;
        m_runDistanceLeft = Vector3.Distance(transform.position, m_runTarget);
        // Types with m_shootDuringPassPoints also shoot while running, which still needs ammo and
        // a ticket.
        if (m_enemyType.m_shootDuringPassPoints)
            TryToMakeShot();
        if (m_runDistanceLeft > 0f)
            return;
        // A suicide run ends in the blast; a normal run ends in Check.
        if (m_state == State.Suicide)
            Suicide();
        else
            SetState(State.Check);
    }

    public void Fire()
    {
        // Burst size for this Fire; an empty clip can end the burst early.
        m_shotsLeft = m_enemyType.m_shotsCount;
        m_isFirstShot = true;
        DoRotateToFacePlayer();
        SetState(State.Aim);
    }

    private void updateStateAim()
    {
        // While aiming, the soldier turns toward the player again every AIM_CHECK_PERIOD seconds.
        if ((m_aimCheckTimeLeft -= Time.deltaTime) > 0f)
            return;
        m_aimCheckTimeLeft = AIM_CHECK_PERIOD;
        DoRotateToFacePlayer();
    }

    /// <summary>
    /// For rockets
    /// </summary>
    public void fixShootingPosition( Vector3 pos )
    {
        m_shootingPosition = pos;
        m_isShootingPositionFixed = true;
    }

    /// <summary>
    /// вызывается при окончании состояния стрельбы - тут либо переходим дальше, либо уходим в укрытие
    /// </summary>
    private void onShootingFinished()
    {
        // After a burst, a cover node starts the cover cycle, which ends in another Fire. Without
        // cover, an empty clip leads to Reload and anything else back to Check.
        NavigationNode node = m_enemyInstance.GetCurrentNavigationNode();
        if (node != null && node.m_nodeCoverType != NavigationNode.NodeCoverType.None)
            CoverEnter();
        else if (m_bulletsInClipLeft <= 0)
            Reload();
        else
            SetState(State.Check);
    }

    private void updateStateFire()
    {
        TryToMakeShot();
        // The burst ends when its shots are spent or the clip is empty.
        if (m_shotsLeft <= 0 || m_bulletsInClipLeft <= 0)
            onShootingFinished();
    }

    #region Bullets shooting

    private void TryToMakeShot()
    {
        // The shot timer counts down on every call, and can drop below zero while the soldier
        // waits for ammo or a ticket. A shot needs the timer at or below zero, a bullet in the
        // clip and a firing ticket.
        if ((m_timeToNextShot -= Time.deltaTime) > 0f || m_bulletsInClipLeft <= 0 || !EnemiesManager.Instance.RegisterFiringTicket(m_enemyInstance))
            return;
        // The next shot comes m_timeBetweenShots later.
        m_timeToNextShot = m_timeBetweenShots;
        MakeShot();
    }

    private void MakeShot()
    {
        if (m_isFirstShot)
            Debug.Log(name + " fires");
        m_isFirstShot = false;
        m_bulletsInClipLeft--;
        m_shotsLeft--;
        m_lastShotTime = Time.time;
        m_model.DoShoot();
        AudioManager.PlayAtPoint(EnemiesManager.Instance.Data.ShotSound, transform.position);
        if (m_weaponType == WeaponParameters.WeaponType.RocketLauncher)
            MakeShotRocket();
        else
            MakeShotBullet();
    }

    private void MakeShotBullet()
    {
        Vector3 from = transform.position + Vector3.up * 1.5f;
        Vector3 to = m_playerTargetTransform.position + new Vector3(Random.Range(-SPREAD, SPREAD), Random.Range(-SPREAD, SPREAD), 0f);
        // The ray starts 1.5 units above the enemy's origin and aims at a spread point near the
        // target. It damages only when the first obstacle it hits is the player's body collider.
        if (Physics.Raycast(new Ray(from, to - from), out m_hitInfo, Mathf.Infinity, m_obstaclesLayerMask) && m_hitInfo.collider == m_playerBodyCollider)
        {
            m_lastHitTime = Time.time;
            m_playerTransform.gameObject.SendMessage("OnHit", m_enemyType.m_shotDamage);
        }
    }

    private void MakeShotRocket()
    {
        Debug.Log(name + " launches a rocket");
        // The rocket goes to the point fixed when aiming ended, if there is one, and otherwise to
        // the current target; a fixed point is used once.
        StartCoroutine(Explode(EnemiesManager.Instance.Data.RocketPrefab, m_enemyType.m_rocketFlyTime, m_isShootingPositionFixed ? m_shootingPosition : m_playerTargetTransform.position, m_enemyType.m_shotDamage));
        m_isShootingPositionFixed = false;
    }

    private IEnumerator Explode(GameObject prefab, float flyTime, Vector3 point, float damage)
    {
        StartCoroutine(Fly(prefab, transform.position + Vector3.up * 1.5f, point, flyTime));
        yield return new WaitForSeconds(flyTime);
        // Damage is judged on landing, against where the player is at that moment.
        if (Vector3.Distance(point, m_playerBodyCollider.bounds.center) <= BLAST_RADIUS)
            m_playerTransform.gameObject.SendMessage("OnHit", damage);
    }

    #endregion

    public void CoverEnter()
    {
        SetState(State.CoverEnter);
    }

    private void CoverReload()
    {
        SetState(State.CoverReload);
    }

    private void CoverHide()
    {
        SetState(State.CoverHide);
    }

    private void CoverExit()
    {
        SetState(State.CoverExit);
    }

    private void Reload()
    {
        SetState(State.Reload);
    }

    private void ThrowGrenade()
    {
        // Cleared so UpdateStateGrenade throws only once in this Grenade state.
        m_grenadeWasThrown = false;
        // Starts the shared grenade cooldown for all enemies.
        EnemiesManager.Instance.GrenadeThrowed();
        SetState(State.Grenade);
    }

    private void UpdateStateGrenade()
    {
        // The grenade leaves once less than half a second of the 1 second Grenade state is left.
        if (!m_grenadeWasThrown && m_stateTimeLeft < 0.5f)
            ThrowGrenadeModel();
    }

    /// <summary>
    /// Вызывается каждый раз, когда солдат кидает гранату, при этом кеширует ссылку на 
    /// </summary>
    private void ThrowGrenadeModel()
    {
        m_grenadeWasThrown = true;
        Debug.Log(name + " throws a grenade");
        // Lands within 4 units in x and z of the player's body centre after 1 second of flight.
        StartCoroutine(Explode(EnemiesManager.Instance.Data.GrenadePrefab, 1f, m_playerBodyCollider.bounds.center + new Vector3(Random.Range(-4f, 4f), 0f, Random.Range(-4f, 4f)), m_enemyType.m_grenadeDamage));
    }

    public void PrepareSuicide()
    {
        // Runs to a point one unit short of the player, on the line from the player to the
        // soldier.
        RunTo(m_playerTransform.position + (transform.position - m_playerTransform.position).normalized);
        // Set after RunTo, so the run movement and animation go on but the run ends in the blast.
        m_state = State.Suicide;
    }

    private void Suicide()
    {
        Debug.Log(name + " blows himself up");
        // The blast deals grenade damage to the player and counts as a grenade death for the death
        // sound.
        m_playerTransform.gameObject.SendMessage("OnHit", m_enemyType.m_grenadeDamage);
        HitParametersObject blast = new HitParametersObject();
        blast.weaponType = WeaponParameters.WeaponType.Grenade;
        Die(blast);
    }

    private void Die(HitParametersObject hitParams)
    {
        EnemiesManagerData data = EnemiesManager.Instance.Data;
        // Grenade deaths use the explosion clips, headshots the headshot clips, and every other
        // death the bullet clips.
        AudioClip[] sounds = hitParams.weaponType == WeaponParameters.WeaponType.Grenade ? data.m_explodeDieSounds
            : hitParams.bodyPart == HitParametersObject.BodyPart.Head ? data.m_headshotDieSounds : data.m_bulletDieSounds;
        AudioManager.PlayAtPoint(sounds[Random.Range(0, sounds.Length)], transform.position);
        // Health is set to zero so later hits are ignored.
        m_health = 0f;
        SetState(State.Dead);
        gameObject.SendMessage("OnDead");
        m_model.DoDeath(hitParams);
    }

    /// <summary>
    /// Ранение юнита, вызывается не каждый и не после каждого попадания.
    /// </summary>
    private void Wound()
    {
        // CoverEnter and every later state, including Wound and Dead, cannot be interrupted by a
        // wound.
        if (m_state >= State.CoverEnter)
            return;
        m_stateBeforeWound = m_state;
        SetState(State.Wound);
    }

    #endregion

    public State CurrentState { get { return m_state; } }
    public float LastShotTime { get { return m_lastShotTime; } }
    public float LastHitTime { get { return m_lastHitTime; } }

    public float GetHealthPercentage()
    {
        // Share of the type's starting health, in percent.
        return 100f * m_health / m_enemyType.m_health;
    }
}

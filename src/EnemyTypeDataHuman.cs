/*
 * Soldier enemy type, holding combat, cover and laser pointer settings read from the asset and
 * overridden from the waves XML. InitComponents adds an audio source, instance, model and
 * behaviour, and sets fixed behaviour tuning. It adds a laser pointer set up from the
 * m_laserPointer fields when m_hasLaserPointer is set. Only then does it call Instantiate on the
 * model and behaviour, so they find every component in place. Death reports BossKilled for the
 * Boss threat status and EnemyKilled otherwise.
 */
using System.Xml;
using UnityEngine;

public class EnemyTypeDataHuman : EnemyTypeData
{
    public EnemyModelDataHuman m_model;

    public NavigationNode.NodeDistanceType m_targetDistance;

    public float m_scale;
    public bool m_changePositions;
    public float m_changePositionsTime;
    public bool m_allowCovers;
    public bool m_coverWhenWounded;
    public bool m_runWhenWounded;
    public bool m_shootDuringPassPoints;
    public float m_runSpeed;
    public float m_shotDamage;
    public int m_shotsCount;
    public int m_clipSize;
    public float m_bulletsPerSecond;
    public float m_grenadeProbability;
    public float m_grenadeDamage;
    public float m_rocketFlyTime;
    public float m_aimDuration;
    public float m_checkDuration;
    public float m_reloadDuration;
    public float m_coverEnterDuration;
    public float m_coverReloadDuration;
    public float m_coverHideDuration;
    public float m_coverExitDuration;

    public bool m_hasLaserPointer;
    public Material m_laserPointerMaterial;
    public float m_laserPointerStartWidth;
    public float m_laserPointerEndWidth;
    public float m_laserPointerTimeToPlayer;
    public float m_laserPointerTimeToFlash;
    public float m_laserPointerFlashDuration;
    public float m_laserPointerMaxDeltaX;
    public float m_laserPointerMaxDeltaY;
    public float m_laserPointerMinMovingTime;
    public float m_laserPointerMaxMovingTime;

    public AudioClip m_soundMiss;
    public float m_woundRecoverDuration;
    
    /// <summary>
    /// With the behaviour's tuning that a prefab would hold.
    /// </summary>
    protected override void InitComponents(GameObject enemy, EnemiesManager em)
    {
        // A zero or negative scale keeps the default size.
        if (m_scale > 0f)
            enemy.transform.localScale = Vector3.one * m_scale;
        // Added before the behaviour's OnInstantiate, which caches the audio source.
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<EnemyInstanceHuman>();
        EnemyModelHuman model = enemy.AddComponent<EnemyModelHuman>();
        model.m_modelData = m_model;
        model.m_hitEffectObject = em.m_humanHitEffectPrefab;
        model.m_ragdoll = em.Data.RagdollPrefab;
        if (em.Data.ShadowPrefab != null)
            model.m_shadow = ((GameObject)Instantiate(em.Data.ShadowPrefab)).GetComponent<EnemyShadow>();
        EnemyBehaviourHuman behaviour = enemy.AddComponent<EnemyBehaviourHuman>();
        // Fixed tuning: 2 seconds before a body returns to the pool, 0.3 seconds to turn to the
        // player, and grenades only at 10 to 40 units.
        behaviour.m_layAfterDeathTime = 2f;
        behaviour.m_rotationTime = 0.3f;
        behaviour.minThrowGrenadeDist = 10f;
        behaviour.maxThrowGrenadeDist = 40f;
        if (m_hasLaserPointer)
        {
            EnemyLaserPointer laser = enemy.AddComponent<EnemyLaserPointer>();
            laser.m_lineRendererMaterial = m_laserPointerMaterial;
            laser.m_startWidth = m_laserPointerStartWidth;
            laser.m_endWidth = m_laserPointerEndWidth;
            laser.m_timeToAiming = m_laserPointerTimeToPlayer;
            laser.m_timeToFlash = m_laserPointerTimeToFlash;
            laser.m_flashDuration = m_laserPointerFlashDuration;
            laser.m_maxDeltaX = m_laserPointerMaxDeltaX;
            laser.m_maxDeltaY = m_laserPointerMaxDeltaY;
            laser.m_minMovingTime = m_laserPointerMinMovingTime;
            laser.m_maxMovingTime = m_laserPointerMaxMovingTime;
        }
        model.Instantiate(m_threatStatus);
        behaviour.Instantiate();
    }

    protected override void AppendFromXML(XmlNode node)
    {
        base.AppendFromXML(node);
        // Read separately because the base loop only handles float, int, bool and its two enum
        // types, leaving this field unchanged.
        AppendAttributeDistance(node, "targetDistance", ref m_targetDistance);
    }

    private static void AppendAttributeDistance(XmlNode node, string attrName, ref NavigationNode.NodeDistanceType param)
    {
        param = AppendAttributeEnum(node, attrName, param);
    }

    public override EnemyModelData Model()
    {
        return m_model;
    }

    public override eMoveType MoveType()
    {
        return eMoveType.OnFoot;
    }

    public override GameplayManager.GameEvent DeathEvent()
    {
        return m_threatStatus == ThreatStatusType.Boss ? GameplayManager.GameEvent.BossKilled : GameplayManager.GameEvent.EnemyKilled;
    }
}

/*
 * Jeep enemy type, holding settings for the jeep, its shooter and its driver, read from the asset
 * and the XML. InitComponents builds the jeep with instance, spline controller, model and
 * behaviour components and gives the model the manager's burn and hit effect prefabs. InitVehicle
 * then adds a hull of radius 0.6 and length 4. It moves OnWheel and reports VehicleDestroyed.
 */
using UnityEngine;
using System.Xml;

public class EnemyTypeDataJeep : EnemyTypeData
{
    public EnemyModelDataJeep m_model;
    public float m_shooterHealth;
    public float m_driverHealth;
    public float m_shooterIdleTime;
    public float m_shooterShootingTime;

    public float m_shotDamage;
    public int m_burstShotsCount;
    public int m_bulletsPerSecond;
    
    public float m_jeepDrivingTime;

    /// <summary>
    /// The burning wreck and explosion last m_jeepDeathTime1 seconds; the jeep returns to the pool
    /// after m_jeepDeathTime2.
    /// </summary>
    public float m_jeepDeathTime1;
    public float m_jeepDeathTime2;

    public float m_muzzleSplashScale;
    public float m_muzzleSplashTime;

    public AudioClip m_soundMiss;

    protected override void InitComponents( GameObject enemy, EnemiesManager em )
    {
        enemy.AddComponent<EnemyInstanceJeep>();
        enemy.AddComponent<SplineController>();
        EnemyModelJeep model = enemy.AddComponent<EnemyModelJeep>();
        model.m_modelData = m_model;
        model.m_burnJeepObject = em.m_jeepDestroyedPrefab;
        model.m_jeepHitEffectObject = em.m_machineHitEffectPrefab;
        model.m_enemyHitEffectObject = em.m_humanHitEffectPrefab;
        EnemyBehaviourJeep behaviour = enemy.AddComponent<EnemyBehaviourJeep>();
        InitVehicle(enemy, model, behaviour, 0.6f, 4f);
    }

    protected override void AppendFromXML(XmlNode node)
    {
        base.AppendFromXML(node);
    }

    public override EnemyModelData Model()
    {
        return m_model;
    }

    public override eMoveType MoveType()
    {
        return eMoveType.OnWheel;
    }

    public override GameplayManager.GameEvent DeathEvent()
    {
        return GameplayManager.GameEvent.VehicleDestroyed;
    }
}

/*
 * Helicopter enemy type. Its stats come from the asset and the XML, and InitComponents builds a
 * helicopter with instance, model and behaviour components. The model gets its data asset, the
 * manager's wreck and hit effect prefabs, and the muzzle settings; InitVehicle then adds a hull of
 * radius 1.5 and length 9. It moves as Flying and reports HelicopterDestroyed on death.
 */
using UnityEngine;
using System.Xml;

public class EnemyTypeDataHelicopter : EnemyTypeData
{
    public EnemyModelDataHelicopter m_model;
    public int m_burstShotsCount;
    public float m_shotDamage;
    public int m_bulletsPerSecond;
    public float m_rocketDamage;
    public float m_idleTime;
    public float m_gunShootingTime;
    public float m_rocketFlyTime;
    public float m_missileThreatTime;

    public float m_muzzleSplashScale;
    public float m_muzzleSplashTime;

    public AudioClip m_soundMiss;


    protected override void InitComponents(GameObject enemy, EnemiesManager em)
    {
        enemy.AddComponent<EnemyInstanceHelicopter>();
        EnemyModelHelicopter model = enemy.AddComponent<EnemyModelHelicopter>();
        model.m_modelData = m_model;
        model.m_destroyedHelicopterObject = em.m_heliDestroyedPrefab;
        model.m_hitEffectObject = em.m_helicopterHitEffectPrefab;
        model.m_muzzleSplashScale = m_muzzleSplashScale;
        model.m_muzzleSplashTime = m_muzzleSplashTime;
        EnemyBehaviourHelicopter behaviour = enemy.AddComponent<EnemyBehaviourHelicopter>();
        InitVehicle(enemy, model, behaviour, 1.5f, 9f);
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
        return eMoveType.Flying;
    }

    public override GameplayManager.GameEvent DeathEvent()
    {
        return GameplayManager.GameEvent.HelicopterDestroyed;
    }
}

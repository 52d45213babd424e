/*
 * Tank enemy type, holding the shooting and gun timing that EnemyBehaviourTank reads. It builds a
 * tank with instance, model and behaviour components, a 3 second delay after death, and a hull of
 * radius 1.2 and length 7. It moves OnWheel and reports VehicleDestroyed on death.
 */
using UnityEngine;
using System.Xml;

public class EnemyTypeDataTank : EnemyTypeData
{
    public EnemyModelDataTank m_model;
    public float m_timeBetweenShots;
    public float m_shotDamage;
    public float m_rocketFlyTime;
    public float m_gunShootingTime;
    public float m_idleTime;
    public float m_reloadingTime;
    /// <summary>
    /// Duration of each of the two gun turns, horizontal then vertical.
    /// </summary>
    public float m_gunRotationTime;
    public float m_muzzleSplashScale;
    public int m_shotsCount;
    
    protected override void InitComponents(GameObject enemy, EnemiesManager em)
    {
        enemy.AddComponent<EnemyInstanceTank>();
        EnemyModelTank model = enemy.AddComponent<EnemyModelTank>();
        model.m_modelData = m_model;
        model.m_destroyedTank = em.m_tankDestroyedPrefab;
        model.m_hitEffectObject = em.m_machineHitEffectPrefab;
        model.m_muzzleFlashScale = m_muzzleSplashScale;
        EnemyBehaviourTank behaviour = enemy.AddComponent<EnemyBehaviourTank>();
        behaviour.m_layAfterDeathTime = 3f;
        InitVehicle(enemy, model, behaviour, 1.2f, 7f);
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

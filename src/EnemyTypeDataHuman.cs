using System.Xml;
using UnityEngine;

/// <summary>
/// Human soldier type settings: movement, covers, shooting, grenades and an optional laser pointer.
/// </summary>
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

    /// <summary>
    /// The laser pointer fields below only matter when this is set.
    /// </summary>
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
    
    protected override void InitComponents(GameObject enemy, EnemiesManager em)
    {
    }

    protected override void AppendFromXML(XmlNode node)
    {
    }

    /// <summary>
    /// Reads a navigation distance type from the named attribute.
    /// </summary>
    private static void AppendAttributeDistance(XmlNode node, string attrName, ref NavigationNode.NodeDistanceType param)
    {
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

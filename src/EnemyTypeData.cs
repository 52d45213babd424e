using System.Xml;
using UnityEngine;

/// <summary>
/// Base asset for an enemy type; subclasses supply the model, move type, components and death
/// event, and may read extra values from XML.
/// </summary>
public abstract class EnemyTypeData : ScriptableObject
{
    public enum ThreatStatusType
    {
        General,
        Sniper,
        Boss,
        Spy,
        Civilian,
        Kamikaze,
        Rocketeer,
        TankMedium,
    }

    /// <summary>
    /// How the enemy moves: on foot, on wheels or flying.
    /// </summary>
    public enum eMoveType
    {
        OnFoot,
        OnWheel,
        Flying,
        SpecificDest
    }

    public ThreatStatusType m_threatStatus;

    /// <summary>
    /// Здоровье юнита.
    /// </summary>
    public float m_health;


    /// <summary>
    /// Tracer type
    /// </summary>
    public BulletTrailsManager.ETrailType m_trailType;

    /// <summary>
    /// Each subclass returns its own model asset.
    /// </summary>
    public abstract EnemyModelData Model();
    public abstract eMoveType MoveType();

    protected abstract void InitComponents(GameObject enemy, EnemiesManager em);
    public abstract GameplayManager.GameEvent DeathEvent();

    public void ProcessDeath()
    {
    }

    #region Append from XML

    /// <summary>
    /// Subclasses override this to read the attributes of their own fields.
    /// </summary>
    protected virtual void AppendFromXML(XmlNode node)
    {
    }

    /// <summary>
    /// These helpers take the field by ref so a value read from the node can overwrite the value
    /// already held by the asset.
    /// </summary>
    protected static void AppendAttributeFloat(XmlNode node, string attrName, ref float param)
    {
    }

    protected static void AppendAttributeInt(XmlNode node, string attrName, ref int param)
    {
    }

    protected static void AppendAttributeBool(XmlNode node, string attrName, ref bool param)
    {
    }

    protected static void AppendAttributeThreatStatus(XmlNode node, string attrName, ref ThreatStatusType param)
    {
    }

    private static void AppendAttributeTracerType(XmlNode node, string attrName, ref BulletTrailsManager.ETrailType param)
    {
    }

    #endregion
}

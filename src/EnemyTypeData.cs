/*
 * Base asset for an enemy type: its shared stats, the components an enemy of the type needs, and
 * loading of overrides from the waves XML. FromXML copies a named Resources asset, renames it, and
 * overwrites its public fields from the node's attributes. CreateComponents then builds an enemy
 * on a pooled GameObject through each subclass's InitComponents. ProcessDeath reports the
 * subclass's death event to the EnemiesManager object.
 */
using System;
using System.Reflection;
using System.Xml;
using UnityEngine;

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

    public abstract EnemyModelData Model();
    public abstract eMoveType MoveType();

    protected abstract void InitComponents(GameObject enemy, EnemiesManager em);
    public abstract GameplayManager.GameEvent DeathEvent();

    /// <summary>
    /// The mission, beside EnemiesManager, hears of it.
    /// </summary>
    public void ProcessDeath()
    {
        // SendMessage reaches components on the manager's GameObject; a missing receiver is
        // ignored.
        EnemiesManager.Instance.gameObject.SendMessage("OnGameEvent", DeathEvent(), SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// A copy of the asset the waves file's node names, refined by the node.
    /// </summary>
    public static EnemyTypeData FromXML(XmlNode node)
    {
        // Instantiate copies the asset, so the XML overrides leave the asset itself unchanged and
        // each enemy node gets its own type object.
        EnemyTypeData type = Instantiate((EnemyTypeData)Resources.Load(Item.ReadString(node, "asset", ""), typeof(EnemyTypeData)));
        // The copy takes the XML enemy node's name, which EnemiesManager uses to name enemy
        // objects.
        type.name = Item.ReadString(node, "name", "");
        type.AppendFromXML(node);
        return type;
    }

    public void CreateComponents(GameObject enemy, EnemiesManager em)
    {
        InitComponents(enemy, em);
    }

    protected void InitVehicle(GameObject enemy, EnemyModel model, EnemyBehaviour behaviour, float radius, float length)
    {
        // Shared vehicle setup. It puts the object on the enemies layer and adds a capsule hull
        // along z (direction 2), centred one radius above the origin. The model then sets itself
        // up before the behaviour. Example: the jeep's radius of 0.6 and length of 4 give a
        // capsule centred 0.6 up.
        enemy.layer = LayerMask.NameToLayer(Environment.LayerEnemies);
        CapsuleCollider hull = enemy.AddComponent<CapsuleCollider>();
        hull.center = Vector3.up * radius;
        hull.radius = radius;
        hull.height = length;
        hull.direction = 2;
        model.Instantiate(m_threatStatus);
        behaviour.Instantiate();
    }

    #region Append from XML

    protected virtual void AppendFromXML(XmlNode node)
    {
        // every field of these kinds, its attribute named without m_
        foreach (FieldInfo field in GetType().GetFields())
        {
            // Drops the first two characters, so m_runSpeed is read from the attribute runSpeed.
            // Every public field, from the base class and subclasses, is visited.
            string name = field.Name.Substring(2);
            object value = field.GetValue(this);
            // Only float, int, bool and the two enum types are read; any other value, null
            // references included, is written back unchanged. Each read uses the current value as
            // its default, so a missing attribute keeps the asset's value.
            if (value is float) { float v = (float)value; AppendAttributeFloat(node, name, ref v); value = v; }
            else if (value is int) { int v = (int)value; AppendAttributeInt(node, name, ref v); value = v; }
            else if (value is bool) { bool v = (bool)value; AppendAttributeBool(node, name, ref v); value = v; }
            else if (value is ThreatStatusType) { ThreatStatusType v = (ThreatStatusType)value; AppendAttributeThreatStatus(node, name, ref v); value = v; }
            else if (value is BulletTrailsManager.ETrailType) { BulletTrailsManager.ETrailType v = (BulletTrailsManager.ETrailType)value; AppendAttributeTracerType(node, name, ref v); value = v; }
            field.SetValue(this, value);
        }
    }

    protected static void AppendAttributeFloat(XmlNode node, string attrName, ref float param)
    {
        param = Item.ReadFloat(node, attrName, param);
    }

    protected static void AppendAttributeInt(XmlNode node, string attrName, ref int param)
    {
        param = Item.ReadInt(node, attrName, param);
    }

    protected static void AppendAttributeBool(XmlNode node, string attrName, ref bool param)
    {
        param = Item.ReadBool(node, attrName, param);
    }

    protected static void AppendAttributeThreatStatus(XmlNode node, string attrName, ref ThreatStatusType param)
    {
        param = AppendAttributeEnum(node, attrName, param);
    }

    private static void AppendAttributeTracerType(XmlNode node, string attrName, ref BulletTrailsManager.ETrailType param)
    {
        param = AppendAttributeEnum(node, attrName, param);
    }

    /// <summary>
    /// Enums are written by name.
    /// </summary>
    protected static T AppendAttributeEnum<T>(XmlNode node, string attrName, T param) where T : struct
    {
        // Parses the value by member name, case-sensitive, with the current value's name as the
        // fallback.
        return (T)Enum.Parse(typeof(T), Item.ReadString(node, attrName, param.ToString()));
    }

    #endregion
}

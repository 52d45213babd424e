/*
 * Base asset for enemy model data, holding the model prefab shared by all subclasses.
 */
using UnityEngine;

public abstract class EnemyModelData : ScriptableObject
{
    public GameObject m_model;

    protected abstract void DrawInspectorGUI();
}

/*
 * Model data asset for helicopters, adding nothing beyond the shared model prefab.
 */
using UnityEngine;

public class EnemyModelDataHelicopter : EnemyModelData
{
    protected override void DrawInspectorGUI()
    {
    }
}

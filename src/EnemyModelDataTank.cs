/*
 * Model data asset for tanks, adding nothing beyond the shared model prefab.
 */
using UnityEngine;

public class EnemyModelDataTank : EnemyModelData
{
    protected override void DrawInspectorGUI()
    {
    }
}

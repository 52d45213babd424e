/*
 * Model data asset for jeeps, adding nothing beyond the shared model prefab.
 */
using UnityEngine;

public class EnemyModelDataJeep : EnemyModelData
{
    protected override void DrawInspectorGUI()
    {
    }
}

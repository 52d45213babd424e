using UnityEngine;

/// <summary>
/// Pooled enemy entry that ties an enemy type and path to one object; subclasses say how to place,
/// spawn and report state.
/// </summary>
public abstract class EnemyInstance : MonoBehaviour
{
    /// <summary>
    /// Sets both the enemy type and the path of this instance.
    /// </summary>
    public void Set(EnemyTypeData enemyType, BasePath path)
    {
        SetEnemyType(enemyType);
        SetPath(path);
    }

    /// <summary>
    /// Set enemy type
    /// </summary>
    /// <param name="enemyType"></param>
    protected abstract void SetEnemyType(EnemyTypeData enemyType);

    /// <summary>
    /// Set path of the enemy
    /// </summary>
    /// <param name="path"></param>
    protected abstract void SetPath(BasePath path);

    /// <summary>
    /// Возвращает тип юнита.
    /// </summary>
    /// <returns></returns>
    public abstract EnemyTypeData GetEnemyType();

    /// <summary>
    /// Возвращает, существует ли свободное место, где можно заспавниться.
    /// </summary>
    /// <returns></returns>
    public abstract bool TryToPlace();

    // Вызывается, когда юнита запрашивают на спавн.
    public abstract void OnSpawn();

    // Возвращает узел, в котором сейчас находится юнит.
    public abstract NavigationNode GetCurrentNavigationNode();

    /// <summary>
    /// Whether the enemy is firing right now.
    /// </summary>
    public abstract bool Firing();

    public abstract bool IsDead();
}

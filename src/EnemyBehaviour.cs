using UnityEngine;

/// <summary>
/// Base for all enemy behaviours; subclasses do their setup in OnInstantiate.
/// </summary>
public abstract class EnemyBehaviour : MonoBehaviour
{
    public void Instantiate()
    {
        OnInstantiate();
    }

    public abstract void OnInstantiate();
}

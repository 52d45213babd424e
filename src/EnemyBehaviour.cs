using System.Collections;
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

    protected GameObject Destroyed(EnemyTypeData type, GameObject wreckPrefab, float wreckTime)
    {
        Debug.Log(name + " destroyed");
        type.ProcessDeath();
        GetComponent<EnemyModel>().Show(false);
        GameObject wreck = (GameObject)Instantiate(wreckPrefab);
        wreck.transform.position = transform.position;
        wreck.transform.rotation = transform.rotation;
        Destroy(wreck, wreckTime);
        return wreck;
    }

    public static IEnumerator HitPlayer(float flyTime, float damage)
    {
        yield return new WaitForSeconds(flyTime);
        ((Component)FindObjectOfType(typeof(PlayerModelBehaviour))).gameObject.SendMessage("OnHit", damage);
    }
}

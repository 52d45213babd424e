/*
 * Base class for enemy behaviour components. It provides a setup hook, a death routine that hides
 * the model and leaves a timed wreck, and coroutines for shell flight and delayed damage to the
 * player.
 */
using System.Collections;
using UnityEngine;

public abstract class EnemyBehaviour : MonoBehaviour
{
    public void Instantiate()
    {
        OnInstantiate();
    }

    public abstract void OnInstantiate();

    /// <summary>
    /// Reports the death event through the type, hides the model, and places a wreck at the enemy's
    /// position and rotation. The wreck is destroyed after wreckTime seconds; it is returned so
    /// callers can adjust it.
    /// </summary>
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

    /// <summary>
    /// A grenade or rocket made from the prefab flies from one point to the other over the time
    /// and goes when it lands.
    /// </summary>
    protected IEnumerator Fly(GameObject prefab, Vector3 from, Vector3 to, float flyTime)
    {
        GameObject shell = (GameObject)Instantiate(prefab, from, Quaternion.LookRotation(to - from));
        // Position grows linearly with elapsed time, so at half of flyTime the shell is halfway.
        // The shell is destroyed after its last step before flyTime.
        for (float time = 0f; time < flyTime; time += Time.deltaTime)
        {
            shell.transform.position = Vector3.LerpUnclamped(from, to, time / flyTime);
            yield return null;
        }
        Destroy(shell);
    }

    /// <summary>
    /// The damage arrives after flyTime seconds whether or not any shell is drawn.
    /// </summary>
    public static IEnumerator HitPlayer(float flyTime, float damage)
    {
        yield return new WaitForSeconds(flyTime);
        ((Component)FindObjectOfType(typeof(PlayerModelBehaviour))).gameObject.SendMessage("OnHit", damage);
    }
}

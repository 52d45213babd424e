/*
 * Base class for enemy visuals. Instantiate copies ModelData's prefab under this object at local
 * origin with no rotation, then lets the subclass find its parts in OnInstantiate. Show and Part
 * work on that copy, so Instantiate must come first. Subclasses choose the hit effect for each
 * collider.
 */
using UnityEngine;

public abstract class EnemyModel : MonoBehaviour
{
	protected abstract void OnInstantiate (GameObject model, EnemyTypeData.ThreatStatusType threatStatus);

	public abstract EnemyModelData ModelData();

	private GameObject m_model;

	public void Instantiate (EnemyTypeData.ThreatStatusType threatStatus) {
		m_model = (GameObject)Instantiate(ModelData().m_model);
		m_model.transform.parent = transform;
		m_model.transform.localPosition = Vector3.zero;
		m_model.transform.localRotation = Quaternion.identity;
		OnInstantiate(m_model, threatStatus);
	}

	public void Show (bool visible)
	{
		m_model.SetActive(visible);
		// Toggles this object's own collider together with the model.
		collider.enabled = visible;
	}

	/// <summary>
	/// The effect that a hit on the part shows.
	/// </summary>
	protected abstract GameObject HitEffect (Collider part);

	private void DoHitEffect (RaycastHit hit)
	{
		// The chosen effect appears at the hit point with no rotation.
		Instantiate(HitEffect(hit.collider), hit.point, Quaternion.identity);
	}

	protected GameObject Part (string path)
	{
		// Takes a slash path below the model root, such as "Armor/Gun".
		return m_model.transform.Find(path).gameObject;
	}
}

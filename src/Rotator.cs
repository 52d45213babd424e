/*
 * A weapon turntable. ShowWeaponModel replaces the shown model with the weapon's prefab from
 * Resources, placed under this transform, and sets every renderer to the Specular shader. The
 * first Update after that centers the model on this transform's position, and every Update turns
 * the turntable 30 degrees per second about world up.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
	private GameObject m_target;
	private bool m_firstTime;
	
	void Start ()
	{
		m_firstTime = true;
	}
	
	public void ShowWeaponModel(string weaponID)
	{
		HideWeaponModel();
		m_target = LoadWeaponModel(weaponID, transform);
		if (m_target != null)
			ChangeMaterialsToSpecular(m_target);
	}
	
	public void HideWeaponModel()
	{
		Destroy(m_target);
		m_target = null;
		// Makes the next model get centered again.
		m_firstTime = true;
	}
	
	public static GameObject LoadWeaponModel(string weaponID, Transform parent)
	{
		CfgWeaponItem weapon = Config.Instance.Weapons.Get(weaponID);
		// Null for an unknown weapon or a missing resource.
		GameObject asset = weapon != null ? Resources.Load(weapon.AssetFilename) as GameObject : null;
		Debug.Log("Weapon " + weaponID + (asset != null ? ": model " + asset.name : ": no model"));
		if (asset == null)
			return null;
		GameObject model = (GameObject)Instantiate(asset);
		model.transform.parent = parent;
		return model;
	}
	
	/// <summary>
	/// To its parent's origin.
	/// </summary>
	private static void MoveObjectCenterToZero(GameObject target, string objectToIgnore)
	{
		Vector3 sum = Vector3.zero;
		int count = 0;
		foreach (Renderer r in target.GetComponentsInChildren<Renderer>())
			if (r.name != objectToIgnore)
			{
				sum += r.bounds.center;
				count++;
			}
		if (count > 0)
			target.transform.position -= sum / count - target.transform.parent.position;
	}
	
	private static void ChangeMaterialsToSpecular(GameObject target)
	{	
		foreach (Renderer r in target.GetComponentsInChildren<Renderer>())
			r.material.shader = Shader.Find("Specular");
	}
	
	void Update ()
	{
		if (m_target == null)
			return;
		if (m_firstTime)
			MoveObjectCenterToZero(m_target, "MuzzleFlash");
		m_firstTime = false;
		// Pre-multiplying rotates about the world up axis.
		transform.rotation = Quaternion.AngleAxis(30f * Time.deltaTime, Vector3.up) * transform.rotation;
	}
}

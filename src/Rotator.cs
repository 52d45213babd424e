using UnityEngine;

public class Rotator : MonoBehaviour
{
	private GameObject m_target;
	private bool m_firstTime;
	
	void Start ()
	{
	}
	
	public void ShowWeaponModel(string weaponID)
	{
	}
	
	public void HideWeaponModel()
	{
	}
	
	private static void MoveObjectCenterToZero(GameObject target, string objectToIgnore)
	{
	}
	
	private static void ChangeMaterialsToSpecular(GameObject target)
	{	
	}
	
	void Update ()
	{
	}
}

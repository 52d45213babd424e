/*
 * Finds a tank model's moving parts for the tank behaviour, which gets them through the
 * properties. "Armor" is the turret and horizontal gun pivot, "Armor/Gun" is the vertical pivot,
 * and "Armor/Gun/Fire" holds the muzzle flash. Each side has four wheels with measured radii and
 * one track. PrepareTankBody must run before PrepareTankGun, which reuses the armor.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class EnemyModelTank : EnemyModel
{
	public class WheelData
	{
		public Transform wheelTransform;
		/// <summary>
		/// Half the world-space height of the wheel renderer's bounds.
		/// </summary>
		public float radius;
	}
	
	public EnemyModelDataTank m_modelData;
	public GameObject m_hitEffectObject;
	private GameObject m_tank;
	private GameObject m_tankGunBarrel;
	private GameObject m_tankArmor;
	private GameObject m_tankFireDummy;
	private GameObject m_tankGunDummyHoriz;
	private GameObject m_tankGunDummyVert;
	private MuzzleFlash m_muzzleFlash;
	public float m_muzzleFlashScale;
	
	public GameObject m_destroyedTank;
	
	private GameObject m_leftTrack;
	private GameObject m_rightTrack;
	private WheelData[] m_rightWheels;
	private WheelData[] m_leftWheels;

	protected override void OnInstantiate (GameObject model, EnemyTypeData.ThreatStatusType threatStatus)
	{
		gameObject.AddComponent<EnemyTargetBehaviour>().enemyBase = GetComponent<EnemyBehaviourTank>();
		PrepareTankBody();
		PrepareTankGun();
		PrepareTankWheels();
	}

	public WheelData[] LeftWheels { get { return m_leftWheels; } }
	public WheelData[] RightWheels { get { return m_rightWheels; } }
	public GameObject LeftTrack { get { return m_leftTrack; } }
	public GameObject RightTrack { get { return m_rightTrack; } }
	public GameObject GunDummyHoriz { get { return m_tankGunDummyHoriz; } }
	public GameObject GunDummyVert { get { return m_tankGunDummyVert; } }

	public void DoMuzzleFlash()
	{
		// The flash always lasts 0.1 s.
		m_muzzleFlash.Flash(m_muzzleFlashScale, 0.1f);
	}

	private void PrepareTankWheels ()
	{
		m_rightWheels = new WheelData[4];
		m_leftWheels = new WheelData[4];
		// Part names run from "Wheel_L0"/"Wheel_R0" to "Wheel_L3"/"Wheel_R3".
		for (int i = 0; i < 4; i++)
		{
			m_leftWheels[i] = Wheel("Wheel_L" + i);
			m_rightWheels[i] = Wheel("Wheel_R" + i);
		}
		m_leftTrack = Part("Track_L");
		m_rightTrack = Part("Track_R");
	}

	private WheelData Wheel (string name)
	{
		GameObject wheel = Part(name);
		// bounds.extents.y is half the bounds height.
		return new WheelData { wheelTransform = wheel.transform, radius = wheel.renderer.bounds.extents.y };
	}
	
	private void PrepareTankBody ()
	{
		m_tankArmor = Part("Armor");
	}
	
	private void PrepareTankGun ()
	{
		// The turret turns by rotating the armor itself.
		m_tankGunDummyHoriz = m_tankArmor;
		m_tankGunDummyVert = Part("Armor/Gun");
		m_tankFireDummy = Part("Armor/Gun/Fire");
		m_muzzleFlash = ((GameObject)Instantiate(EnemiesManager.Instance.Data.MuzzleFlashPrefab)).GetComponent<MuzzleFlash>();
		// The flash keeps its local offset relative to the fire point.
		m_muzzleFlash.transform.SetParent(m_tankFireDummy.transform, false);
	}

	public override EnemyModelData ModelData ()
	{
		return m_modelData;
	}

	protected override GameObject HitEffect (Collider part)
	{
		return m_hitEffectObject;
	}
}

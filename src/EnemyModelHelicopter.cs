/*
 * Prepares a helicopter model. OnInstantiate puts a hit target for the helicopter behaviour on the
 * root and a muzzle flash under the "Gun" part. From then on, LateUpdate keeps the gun aimed at
 * the player's target transform. On death the wreck model gets a Rigidbody of the fixed mass, so
 * physics takes it over.
 */
using UnityEngine;

public class EnemyModelHelicopter : EnemyModel
{
	const float m_helicopterMass = 9000.0f;
	
	public EnemyModelDataHelicopter m_modelData;
	public GameObject m_hitEffectObject;
	public Rigidbody m_rocket;
	public GameObject m_destroyedHelicopterObject;
	
	private GameObject m_helicopter;
	
	public AudioClip m_helicopterFlySound;
	public AudioClip m_helicopterShotSound;
	
	private GameObject m_helicopterGun;
	private GameObject m_helicopterDummyRocket1;
	private GameObject m_helicopterDummyRocket2;
	private MuzzleFlash m_muzzleFlash;
	public  float m_muzzleSplashScale;
	public  float m_muzzleSplashTime;
	
	private Transform m_gunTransform;
	private Transform m_playerPelvisTransform;
	
	public void DoMuzzleFlash()
	{
		m_muzzleFlash.Flash(m_muzzleSplashScale, m_muzzleSplashTime);
	}
	
	protected override void OnInstantiate (GameObject model, EnemyTypeData.ThreatStatusType threatStatus)
	{
		// Hits on the root's collider are forwarded to the helicopter behaviour.
		gameObject.AddComponent<EnemyTargetBehaviour>().enemyBase = GetComponent<EnemyBehaviourHelicopter>();
		PrepareGun();
	}
	
	private void AttachRigidBody (GameObject gameObject)
	{
		gameObject.AddComponent<Rigidbody>().mass = m_helicopterMass;
	}

	private void OnDead (GameObject destroyedModel)
	{
		AttachRigidBody(destroyedModel);
	}
	
	private void PrepareGun ()
	{
		m_helicopterGun = Part("Gun");
		// SetParent with false keeps the flash's local offset, so it sits at the gun's origin.
		m_muzzleFlash = ((GameObject)Instantiate(EnemiesManager.Instance.Data.MuzzleFlashPrefab)).GetComponent<MuzzleFlash>();
		m_muzzleFlash.transform.SetParent(m_helicopterGun.transform, false);
		m_gunTransform = m_helicopterGun.transform;
		// The player's target transform is looked up once; the first PlayerModelBehaviour found is
		// used.
		m_playerPelvisTransform = ((PlayerModelBehaviour)FindObjectOfType(typeof(PlayerModelBehaviour))).m_target;
	}
	
	private void LateUpdate ()
	{
		// Runs in LateUpdate, after animation has been applied, so the aim overrides any animated
		// gun pose.
		m_gunTransform.LookAt(m_playerPelvisTransform.position);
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

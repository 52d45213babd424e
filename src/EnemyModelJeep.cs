using UnityEngine;
using System.Runtime.CompilerServices;

public class EnemyModelJeep : EnemyModel
{
	public EnemyModelDataJeep m_modelData;
	public GameObject m_jeepHitEffectObject;
	public GameObject m_enemyHitEffectObject;
	public GameObject m_burnJeepObject;
	private GameObject m_jeep;
	private GameObject m_driver;
	private GameObject m_shooter;
	public bool m_usePhysics;
	
	private Car m_jeepCar;
	
	public float m_muzzleSplashScale;
	public float m_muzzleSplashTime;
	
	public AudioClip m_shooterShotSound;

	protected override void OnInstantiate (GameObject model, EnemyTypeData.ThreatStatusType threatStatus)
	{
	}

	private void CreateJeepControls ()
	{
	}
	
	private void CreateJeepPhycis ()
	{
	}
	
	private void AttachRigidBody (GameObject gameObject)
	{
	}
	
	private void AttachCollider (GameObject gameObject)
	{
	}
	
	private void PrepareCarBody ()
	{
	}
	
	private void PrepareShooter ()
	{
	}
	
	private void PrepareDriver ()
	{
	}
	
	public void SetThrottle (float value)
	{
	}
	
	public void SetSteer (float value)
	{
	}
	
	public void SetDrag (float value)
	{
	}

	public override EnemyModelData ModelData ()
	{
		return m_modelData;
	}
}

/*
 * Prepares a jeep model as three hit targets. A Car component goes on the root, and hits on the
 * root go to the jeep behaviour. The "Driver" and "Shooter" parts each get their own behaviour,
 * linked back to the jeep root, and their own hit target, so body and crew hits are handled
 * separately. The hit effect depends on whether the body or a crew member was struck.
 */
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
		CreateJeepControls();
		PrepareCarBody();
		PrepareDriver();
		PrepareShooter();
	}

	private void CreateJeepControls ()
	{
		m_jeepCar = gameObject.AddComponent<Car>();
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
		// Hits on the root's collider go to the jeep behaviour.
		gameObject.AddComponent<EnemyTargetBehaviour>().enemyBase = GetComponent<EnemyBehaviourJeep>();
	}
	
	private void PrepareShooter ()
	{
		m_shooter = Part("Shooter");
		CarShooterBehaviour shooter = m_shooter.AddComponent<CarShooterBehaviour>();
		// The shooter and driver keep a reference to the jeep root object.
		shooter.m_car = gameObject;
		m_shooter.AddComponent<EnemyTargetBehaviour>().enemyBase = shooter;
	}
	
	private void PrepareDriver ()
	{
		m_driver = Part("Driver");
		DriverBehaviour driver = m_driver.AddComponent<DriverBehaviour>();
		driver.m_car = gameObject;
		m_driver.AddComponent<EnemyTargetBehaviour>().enemyBase = driver;
	}
	
	public void SetThrottle (float value)
	{
	}
	
	public void SetSteer (float value)
	{
	}
	
	public void SetDrag (float value)
	{
		// Requires OnInstantiate to have added the Car.
		m_jeepCar.m_drag = value;
	}

	public override EnemyModelData ModelData ()
	{
		return m_modelData;
	}

	protected override GameObject HitEffect (Collider part)
	{
		// The jeep root's collider shows the vehicle effect; any other collider shows the crew
		// effect.
		return part.gameObject == gameObject ? m_jeepHitEffectObject : m_enemyHitEffectObject;
	}
}

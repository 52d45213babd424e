using UnityEngine;
using System.Runtime.CompilerServices;

public class EnemyModelHuman : EnemyModel, IColliderEventTarget
{
	public EnemyModelDataHuman m_modelData;

	private GameObject m_skeleton;
	private Animation m_animation;
	private GameObject m_weapon;
	private Transform m_weaponTransform;
	private GameObject[] m_bodyParts;
	public GameObject m_hitEffectObject;
	public EnemyShadow m_shadow;
	private Transform m_headTransform;
	private Transform m_bodyTransform;
	private Transform m_leftHandTransform;
	private Collider m_bodyCollider;
	private Collider m_headCollider;
	private string m_lastPlayedDeathAnimaion;
	private float m_lastPlayedDeathAnimaionLength;
	private string m_lastPlayedShootAnimaion;
	private string m_lastPlayedReloadAnimation;
	private string m_throwGrenadeAnimation;
	private EnemyTypeData.ThreatStatusType m_threatStatus;
	
	public GameObject m_ragdoll;
	private Rigidbody m_ragdollForcePart;
	private float m_ragdollForceTimeLeft;
	private bool m_ragdollCollisionSoundWasPlayed;

	protected override void OnInstantiate (GameObject model, EnemyTypeData.ThreatStatusType threatStatus)
	{
	}

	private void PrepareEnemySkeleton (GameObject model)
	{
	}
	
	private void PrepareEnemyBody ()
	{
	}
	
	private void PrepareEnemyHead ()
	{
	}
		
	private void PrepareEnemyRightHand ()
	{
	}
	
	private void PrepareEnemyLeftHand ()
	{
	}
	
	private void PrepareEnemyShadow ()
	{
	}
	
	private void PrepareEnemyBodyParts ()
	{
	}
	
	private void OnSpawn ()
	{
	}
	
	private void OnDead ()
	{
	}
	
	public void DoWound ()
	{
	}

	public void DoDeath (HitParametersObject hitParams)
	{
	}

	private void DoDeathUsingRagdoll (HitParametersObject hitParams)
	{
	}
	
	private void FixedUpdate ()
	{
	}

	private void DoDeathUsingAnimation (HitParametersObject hitParams)
	{
	}

	private void Update()
	{
	}

	////////////////////ANIMATIONS PLAYING

	private void PlayAnimation (string animName, float duration)
	{
	}
	
	private void PlayAnimation (string animName, float duration, float crossfade)
	{
	}
	
	public void DoIdle()
	{
	}
	
	public void DoRun (float speed)
	{
	}
	
	public void DoShootPrepare (float duration)
	{
	}
	
	public void DoShoot ()
	{
	}
	
	public void DoReload (float duration)
	{
	}

	public void DoCoverEnter (NavigationNode.NodeCoverType coverType, float duration)
	{
	}

	public void DoCoverReload(NavigationNode.NodeCoverType coverType, float duration)
	{
	}

	public void DoCoverHide (NavigationNode.NodeCoverType coverType, float duration)
	{
	}

	public void DoCoverExit(NavigationNode.NodeCoverType coverType, float duration)
	{
	}
	
	////////////////////RAGDOLL

	public void ReplaceSkeletonByRagdoll ()
	{
	}
	
	////////////////////RAGDOLL CALLBACKS

	public void OnCollide (GameObject source, Collision collision)
	{
	}

	public override EnemyModelData ModelData ()
	{
		return m_modelData;
	}
}

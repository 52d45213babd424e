/*
 * Builds a soldier's visual model. OnInstantiate attaches the weapon to "RightHand", points the
 * optional shadow at "Body", and gives each body part from the model data a hit target and a
 * health bar. Animation helpers pick a random clip from a set and crossfade it, with speed scaled
 * to fit a requested duration. A death swaps the skeleton for a ragdoll pushed backwards for 0.1
 * s, or plays a death clip for grenade kills or when there is no ragdoll. OnSpawn removes the
 * previous ragdoll and re-enables the skeleton and body-part colliders. QualitySetter is told of
 * every ragdoll created and destroyed.
 */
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
	private string m_lastPlayedDeathAnimaion;
	private float m_lastPlayedDeathAnimaionLength;
	private string m_lastPlayedShootAnimaion;
	private string m_lastPlayedReloadAnimation;
	private string m_throwGrenadeAnimation;
	private EnemyTypeData.ThreatStatusType m_threatStatus;
	
	public GameObject m_ragdoll;
	/// <summary>
	/// The ragdoll root's Rigidbody: it receives the push, and OnSpawn destroys its object.
	/// </summary>
	private Rigidbody m_ragdollForcePart;
	private float m_ragdollForceTimeLeft;
	private bool m_ragdollCollisionSoundWasPlayed;
	/// <summary>
	/// The push is 50 units of force each physics step for 0.1 seconds.
	/// </summary>
	private const float RAGDOLL_FORCE = 50f;
	private const float RAGDOLL_FORCE_TIME = 0.1f;

	protected override void OnInstantiate (GameObject model, EnemyTypeData.ThreatStatusType threatStatus)
	{
		PrepareEnemySkeleton(model);
		PrepareEnemyBody();
		PrepareEnemyRightHand();
		PrepareEnemyShadow();
		PrepareEnemyBodyParts();
	}

	private void PrepareEnemySkeleton (GameObject model)
	{
		m_skeleton = model;
		m_animation = model.animation;
	}
	
	private void PrepareEnemyBody ()
	{
		// A direct child of the model root.
		m_bodyTransform = m_skeleton.transform.Find("Body");
	}
	
	private void PrepareEnemyHead ()
	{
	}
		
	private void PrepareEnemyRightHand ()
	{
		m_weapon = (GameObject)Instantiate(m_modelData.m_weapon);
		m_weaponTransform = m_weapon.transform;
		// The weapon sits at the hand's origin; its local rotation is left as instantiated.
		m_weaponTransform.parent = m_skeleton.transform.Find("RightHand");
		m_weaponTransform.localPosition = Vector3.zero;
	}
	
	private void PrepareEnemyLeftHand ()
	{
	}
	
	private void PrepareEnemyShadow ()
	{
		// The shadow is optional.
		if (m_shadow == null)
			return;
		// Re-parented under this root instead of the model.
		m_shadow.transform.parent = transform;
		m_shadow.SetShadowSource(m_bodyTransform);
	}
	
	private void PrepareEnemyBodyParts ()
	{
		m_bodyParts = new GameObject[m_modelData.m_bodyParts.Length];
		for (int i = 0; i < m_bodyParts.Length; i++)
		{
			// Each body-part entry's name must match a direct child of the model root.
			m_bodyParts[i] = m_skeleton.transform.Find(m_modelData.m_bodyParts[i].name).gameObject;
			EnemyTargetBehaviour target = m_bodyParts[i].AddComponent<EnemyTargetBehaviour>();
			// A name that is not a member of the enum leaves bodyPart at the enum's default.
			System.Enum.TryParse(m_bodyParts[i].name, out target.bodyPart);
			target.enemyBase = GetComponent<EnemyBehaviourHuman>();
			m_bodyParts[i].AddComponent<HealthBarGUI>();
		}
	}
	
	private void OnSpawn ()
	{
		// Respawning after a ragdoll death removes the old ragdoll and reports it to
		// QualitySetter.
		if (m_ragdollForcePart != null)
		{
			Destroy(m_ragdollForcePart.gameObject);
			QualitySetter.RagdollDestroyed();
		}
		m_skeleton.SetActive(true);
		// Re-enables the colliders that OnDead switched off.
		foreach (GameObject part in m_bodyParts)
			part.GetComponent<Collider>().enabled = true;
		DoIdle();
	}
	
	private void OnDead ()
	{
		foreach (GameObject part in m_bodyParts)
			part.GetComponent<Collider>().enabled = false;
	}
	
	public void DoWound ()
	{
		PlayAnimation(Pick(m_modelData.m_wound), 0f);
	}

	public void DoDeath (HitParametersObject hitParams)
	{
		// Grenade kills always use an animation; other kills use the ragdoll only when a prefab is
		// set.
		if (m_ragdoll != null && hitParams.weaponType != WeaponParameters.WeaponType.Grenade)
			DoDeathUsingRagdoll(hitParams);
		else
			DoDeathUsingAnimation(hitParams);
	}

	private void DoDeathUsingRagdoll (HitParametersObject hitParams)
	{
		ReplaceSkeletonByRagdoll();
		m_ragdollForceTimeLeft = RAGDOLL_FORCE_TIME;
		m_ragdollCollisionSoundWasPlayed = false;
	}
	
	private void FixedUpdate ()
	{
		if (m_ragdollForceTimeLeft <= 0f)
			return;
		m_ragdollForceTimeLeft -= Time.deltaTime;
		// Pushes against the model's forward direction during each physics step until the push
		// time runs out.
		m_ragdollForcePart.AddForce(transform.forward * -RAGDOLL_FORCE);
	}

	private void DoDeathUsingAnimation (HitParametersObject hitParams)
	{
		// Grenade kills draw from the explosion death set, all others from the normal set.
		m_lastPlayedDeathAnimaion = Pick(hitParams.weaponType == WeaponParameters.WeaponType.Grenade ? m_modelData.m_deathExplosion : m_modelData.m_death);
		m_lastPlayedDeathAnimaionLength = m_animation[m_lastPlayedDeathAnimaion].length;
		PlayAnimation(m_lastPlayedDeathAnimaion, m_lastPlayedDeathAnimaionLength);
	}

	private void Update()
	{
	}

	////////////////////ANIMATIONS PLAYING

	private static string Pick (AnimationClip[] clips)
	{
		// Returns a random clip's name from the set; an empty set throws.
		return clips[Random.Range(0, clips.Length)].name;
	}

	private void PlayAnimation (string animName, float duration)
	{
		// Crossfade defaults to 0.2 s.
		PlayAnimation(animName, duration, 0.2f);
	}
	
	private void PlayAnimation (string animName, float duration, float crossfade)
	{
		AnimationState state = m_animation[animName];
		// Speed = clip length / duration, so a 2 s clip over 0.5 s plays at speed 4; a duration of
		// 0 plays at normal speed.
		state.speed = duration > 0f ? state.length / duration : 1f;
		m_animation.CrossFade(animName, crossfade);
	}
	
	public void DoIdle()
	{
		PlayAnimation(Pick(m_modelData.m_idle), 0f);
	}
	
	public void DoRun (float speed)
	{
		string run = Pick(m_modelData.m_run);
		// The duration is length × default speed ÷ speed, so the speed ratio is speed / default;
		// with a default of 3 and a speed of 6 the clip plays twice as fast.
		PlayAnimation(run, m_animation[run].length * m_modelData.m_defaultRunSpeed / speed);
	}
	
	public void DoShootPrepare (float duration)
	{
		m_lastPlayedShootAnimaion = Pick(m_modelData.m_shoot);
		PlayAnimation(m_lastPlayedShootAnimaion, duration);
	}
	
	public void DoShoot ()
	{
		// Replays the clip chosen by DoShootPrepare at normal speed, so DoShootPrepare must run
		// first.
		PlayAnimation(m_lastPlayedShootAnimaion, 0f);
	}
	
	public void DoThrowGrenade (float duration)
	{
		m_throwGrenadeAnimation = Pick(m_modelData.m_throw);
		PlayAnimation(m_throwGrenadeAnimation, duration);
	}
	
	public void DoReload (float duration)
	{
		m_lastPlayedReloadAnimation = Pick(m_modelData.m_reload);
		PlayAnimation(m_lastPlayedReloadAnimation, duration);
	}

	private static AnimationClip[] Cover (NavigationNode.NodeCoverType coverType, AnimationClip[] center, AnimationClip[] left, AnimationClip[] right)
	{
		// Any cover type other than Left or Right, None included, uses the center set.
		return coverType == NavigationNode.NodeCoverType.Left ? left : coverType == NavigationNode.NodeCoverType.Right ? right : center;
	}

	public void DoCoverEnter (NavigationNode.NodeCoverType coverType, float duration)
	{
		PlayAnimation(Pick(Cover(coverType, m_modelData.m_coverCenterEnter, m_modelData.m_coverLeftEnter, m_modelData.m_coverRightEnter)), duration);
	}

	public void DoCoverReload(NavigationNode.NodeCoverType coverType, float duration)
	{
		PlayAnimation(Pick(Cover(coverType, m_modelData.m_coverCenterReload, m_modelData.m_coverLeftReload, m_modelData.m_coverRightReload)), duration);
	}

	public void DoCoverHide (NavigationNode.NodeCoverType coverType, float duration)
	{
		PlayAnimation(Pick(Cover(coverType, m_modelData.m_coverCenterIdle, m_modelData.m_coverLeftIdle, m_modelData.m_coverRightIdle)), duration);
	}

	public void DoCoverExit(NavigationNode.NodeCoverType coverType, float duration)
	{
		PlayAnimation(Pick(Cover(coverType, m_modelData.m_coverCenterExit, m_modelData.m_coverLeftExit, m_modelData.m_coverRightExit)), duration);
	}
	
	////////////////////RAGDOLL

	public void ReplaceSkeletonByRagdoll ()
	{
		GameObject ragdoll = (GameObject)Instantiate(m_ragdoll);
		ragdoll.transform.parent = transform;
		// The ragdoll takes the skeleton's local pose, so it starts where the body stood.
		ragdoll.transform.localPosition = m_skeleton.transform.localPosition;
		ragdoll.transform.localRotation = m_skeleton.transform.localRotation;
		// The ragdoll's collisions report back to OnCollide.
		ragdoll.GetComponent<RagdollCollider>().SetEventTarget(this);
		m_ragdollForcePart = ragdoll.GetComponent<Rigidbody>();
		m_skeleton.SetActive(false);
		QualitySetter.RagdollCreated();
	}
	
	////////////////////RAGDOLL CALLBACKS

	public void OnCollide (GameObject source, Collision collision)
	{
		AudioClip[] sounds = EnemiesManager.Instance.Data.m_dropSounds;
		// Only the first collision after each ragdoll death plays a sound, and only if drop sounds
		// exist.
		if (m_ragdollCollisionSoundWasPlayed || sounds == null || sounds.Length == 0)
			return;
		m_ragdollCollisionSoundWasPlayed = true;
		// Plays on this object's AudioSource.
		audio.clip = sounds[Random.Range(0, sounds.Length)];
		audio.Play();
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

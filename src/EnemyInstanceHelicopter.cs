/*
 * Moves a helicopter enemy by copying an animated dummy object that belongs to its AnimatedPath.
 * OnSpawn shows the dummy and starts the path animation. Each Update then copies the dummy's
 * position and rotation onto this enemy, and returns the enemy to EnemiesManager once the dummy is
 * hidden or its animation has stopped. Death and fly-away hand the visible model to other
 * animations of the same path. SetEnemyType must run before IsDead or Firing, because it fetches
 * the behaviour those read.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class EnemyInstanceHelicopter : EnemyInstance
{
	private EnemyTypeDataHelicopter m_enemyType;
	private AnimatedPath m_animatedPath;
	private EnemyBehaviourHelicopter m_behaviour;

	protected override void SetEnemyType (EnemyTypeData enemyType)
	{
		// A type data of any other class throws here on the cast.
		m_enemyType = (EnemyTypeDataHelicopter)enemyType;
		m_behaviour = GetComponent<EnemyBehaviourHelicopter>();
	}

	protected override void SetPath (BasePath path)
	{
		// Any path type other than AnimatedPath leaves the field null, and OnSpawn and Update read
		// it.
		m_animatedPath = path as AnimatedPath;
	}

	public override void OnSpawn ()
	{
		m_animatedPath.m_animatedDummy.SetActive(true);
		m_animatedPath.StartAnimation();
	}

	public void OnDead (GameObject destroyedModel)
	{
		GameObject explosion = (GameObject)Instantiate(EnemiesManager.Instance.Data.HelicopterExplosionPrefab);
		// The explosion is created inactive at the helicopter's position and handed, with the
		// wreck, to the path's death animation; Unity destroys it 10 seconds after creation either
		// way.
		explosion.SetActive(false);
		explosion.transform.position = transform.position;
		Destroy(explosion, 10f);
		m_animatedPath.StartDeathAnimation(destroyedModel, explosion);
	}

	public void OnFlyAway (GameObject helicopter)
	{
		m_animatedPath.StartFlyAwayAnimation(helicopter);
	}

	private void Update ()
	{
		GameObject dummy = m_animatedPath.m_animatedDummy;
		transform.position = dummy.transform.position;
		transform.rotation = dummy.transform.rotation;
		// Once the dummy is hidden or its animation (flight, death or fly-away) is over, the
		// manager takes the enemy back.
		if (!dummy.activeSelf || !dummy.animation.isPlaying)
			EnemiesManager.Instance.DeactivateEnemy(this);
	}

	public override EnemyTypeData GetEnemyType ()
	{
		return m_enemyType;
	}

	/// <summary>
	/// Placement always succeeds because the position comes from the path animation, not from a
	/// navigation node.
	/// </summary>
	public override bool TryToPlace ()
	{
		return true;
	}

	public override NavigationNode GetCurrentNavigationNode ()
	{
		return null;
	}

	public override bool Firing ()
	{
		return !IsDead();
	}

	public override bool IsDead ()
	{
		return m_behaviour.GetHealthPercentage() <= 0f;
	}
}

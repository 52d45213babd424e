/*
 * Plays a tank's arrival and departure through the animated dummy of an AnimatedTankPath. While
 * the dummy is active, Update copies the dummy's body child transform onto this enemy. When the
 * animation ends, Update hides the dummy and either sends OnArrive, which starts shooting, or,
 * after OnLeave, returns the enemy to EnemiesManager. SetPath and SetEnemyType must run before
 * OnSpawn.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class EnemyInstanceTank : EnemyInstance
{
	private EnemyTypeDataTank m_enemyType;
	private AnimatedTankPath m_animatedPath;
	private EnemyBehaviourTank m_tankBehaviour;
	private Transform m_tankModelTransform;
	private Transform m_tankArmorTransform;
	private bool m_leaving;

	protected override void SetEnemyType (EnemyTypeData enemyType)
	{
		m_enemyType = (EnemyTypeDataTank)enemyType;
		m_tankBehaviour = GetComponent<EnemyBehaviourTank>();
	}

	protected override void SetPath (BasePath path)
	{
		m_animatedPath = path as AnimatedTankPath;
	}

	public override void OnSpawn ()
	{
		// Reset so a tank spawned again arrives instead of being treated as leaving.
		m_leaving = false;
		m_animatedPath.StartArriveAnimation();
		// At the arrival's start before the behaviour's OnSpawn, so the wheels turn from there.
		Update();
	}

	public void OnArrive ()
	{
		m_tankBehaviour.StartShooting();
	}

	public void OnDead ()
	{
		m_animatedPath.m_animatedDummy.SetActive(false);
	}

	public void OnLeave ()
	{
		Debug.Log(name + " leaves");
		m_leaving = true;
		m_animatedPath.StartLeaveAnimation();
	}

	private void Update ()
	{
		GameObject dummy = m_animatedPath.m_animatedDummy;
		// A hidden dummy means no arrival or leave animation is running (or the tank is dead), so
		// the tank holds still.
		if (!dummy.activeSelf)
			return;
		// Follows the dummy's body child rather than the dummy root.
		Transform body = dummy.transform.Find("FX_BaseTank_Body_01");
		transform.position = body.position;
		transform.rotation = body.rotation;
		if (dummy.animation.isPlaying)
			return;
		// Hiding the dummy makes this end-of-animation branch run once per animation.
		dummy.SetActive(false);
		// SendMessage reaches every component on this object that has OnArrive, including this
		// class's own method.
		if (m_leaving)
			EnemiesManager.Instance.DeactivateEnemy(this);
		else
			gameObject.SendMessage("OnArrive");
	}

	public override EnemyTypeData GetEnemyType ()
	{
		return m_enemyType;
	}

	public override bool TryToPlace ()
	{
		// Placement always succeeds because the position comes from the path animation.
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
		return m_tankBehaviour.GetHealthPercentage() <= 0f;
	}
}

/*
 * Holds the player's health and damage boost, takes enemy hits and powerups, drives the low-health
 * beep and fires the player's shot. Health is set in Awake, shrinks in OnHit and grows in Heal.
 * Update watches the health and the boost's end time, and Shoot applies the boost when it computes
 * damage.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The player: the body collider and target point the enemies shoot at, the health, the shot.
/// </summary>
public class PlayerModelBehaviour : MonoBehaviour
{
	public Transform m_target;

	private PlayerData m_data;
	private float m_health;
	private float m_maxHealth;
	private bool m_beeping;
	private float m_damageFactor = 1f;
	private float m_damageFactorUntil;

	private void Awake()
	{
		m_data = (PlayerData)Resources.Load("PlayerData", typeof(PlayerData));
		m_maxHealth = Config.Instance.CommonSettings.PlayerHealth;
		MissionData mission = GameplayManager.CurrentMission;
		// Arcade missions start at the saved health fraction for the location, so 0.6 of a maximum
		// of 100 gives 60; other missions, or no mission, start at full health.
		m_health = m_maxHealth * (mission != null && mission.MissionType == MissionData.Type.Arcade ? SaveManager.Instance.GetArcadeHealth(mission.LocationId) : 1f);
	}

	public float HealthRatio { get { return m_health / m_maxHealth; } }

	public void Heal(float ratio)
	{
		// Adds a fraction of the maximum, capped at the maximum; for example, ratio 0.5 at 80 of
		// 100 gives 100.
		m_health = Mathf.Min(m_maxHealth, m_health + ratio * m_maxHealth);
	}

	public void TakePowerup(PowerupItem powerup)
	{
		// A health powerup heals by its value in percent, so 25 heals a quarter of the maximum. A
		// damage powerup sets a factor until its expiry. Any other id adds its value, truncated to
		// int, to the soft currency.
		if (powerup.Id == "powerup_health")
			Heal(powerup.Value / 100f);
		else if (powerup.Id == "powerup_damage")
		{
			m_damageFactor = powerup.Value;
			m_damageFactorUntil = Time.time + powerup.ExpirationTime;
			AudioManager.Play(EnemiesManager.Instance.Data.PowerupSoundOn);
		}
		else
			SaveManager.Instance.softCurrency += (int)powerup.Value;
	}

	private void Update()
	{
		if (m_damageFactorUntil > 0f && Time.time >= m_damageFactorUntil)
		{
			// Zeroing the end time makes the off sound play only once and stops Shoot from
			// applying the factor.
			m_damageFactorUntil = 0f;
			AudioManager.Play(EnemiesManager.Instance.Data.PowerupSoundOff);
		}
		bool low = m_health > 0f && HealthRatio < Config.Instance.PlayerHitsReaction.m_blood_fog_health_level;
		// StartBeep and StopBeep are called only when the low state changes; a dead player is
		// never low, so the beep stops at zero health.
		if (low == m_beeping)
			return;
		m_beeping = low;
		if (low)
			GetComponent<LowHealthBeep>().StartBeep();
		else
			GetComponent<LowHealthBeep>().StopBeep();
	}

	private void OnHit(float damage)
	{
		// Hits after death are ignored, so OnPlayerDead is sent at most once.
		if (m_health <= 0f)
			return;
		m_health = Mathf.Max(0f, m_health - damage);
		Debug.Log("Player hit: -" + damage + ", health " + m_health);
		audio.clip = m_data.m_hitSound;
		audio.Play();
		if (damage >= Config.Instance.PlayerHitsReaction.m_min_hit_damage_level)
			Camera.main.SendMessage("quake", SendMessageOptions.DontRequireReceiver);
		if (m_health <= 0f)
			EnemiesManager.Instance.SendMessage("OnPlayerDead", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// From the main camera, with the weapon in the backpack's first slot.
	/// </summary>
	private void Shoot(Vector3 point)
	{
		if (m_health <= 0f)
			return;
		Transform eye = Camera.main.transform;
		RaycastHit hit;
		CameraController.Instance.LookAt(point);
		EnemiesManager.Instance.AlertAllEnemies();
		BroadcastMessage("Flash", null, SendMessageOptions.DontRequireReceiver);
		// Ignores the player's own layer so the ray cannot hit the player's collider.
		if (!Physics.Raycast(new Ray(eye.position, point - eye.position), out hit, Mathf.Infinity, ~(1 << gameObject.layer)))
		{
			Debug.Log("Shot missed");
			return;
		}
		EnemyTargetBehaviour target = hit.collider.GetComponent<EnemyTargetBehaviour>();
		if (target == null)
		{
			hit.collider.gameObject.SendMessageUpwards("OnExplode", hit.collider.gameObject, SendMessageOptions.DontRequireReceiver);
			return;
		}
		CfgWeaponItem weapon = Config.Instance.Weapons.Get(SaveManager.Instance.backpack.GetWeapon(0));
		HitParametersObject hitParams = new HitParametersObject();
		hitParams.damage = float.Parse(weapon.Parameters["damage"].Value, CultureInfo.InvariantCulture) * (Time.time < m_damageFactorUntil ? m_damageFactor : 1f);
		// Takes the first enum name that starts with the configured type, so a type Sniper would
		// map to SniperRifle.
		hitParams.weaponType = (WeaponParameters.WeaponType)Array.FindIndex(Enum.GetNames(typeof(WeaponParameters.WeaponType)), n => n.StartsWith(weapon.Parameters["type"].Value));
		target.onHit(hitParams);
		hit.collider.gameObject.SendMessageUpwards("DoHitEffect", hit, SendMessageOptions.DontRequireReceiver);
		Utils.ShowEnemiesValue(hit.point, hitParams.damage);
		if (hitParams.bodyPart == HitParametersObject.BodyPart.Head)
			Utils.ShowCritText(hit.point);
	}
}

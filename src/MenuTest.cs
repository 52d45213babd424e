/*
 * A test menu for the Scaleform weapon viewer. It answers commands by sending weapon ids,
 * optionally filtered by recommend type, and a weapon's XML parameters as "name=value" strings. It
 * also shows that weapon's model through the Rotator on m_model.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

public class MenuTest : MonoBehaviour
{
	public GameObject m_model;
	
	ScaleformMovie m_movie;
	
	List<string> m_weaponIds;

	private void Start () {
		m_movie = GetComponent<ScaleformMovie>();
	}

	private void OnScaleformCommand(string command, string args)
	{
		if (command == "GetWeapons")
			GetWeapons();
		else if (command == "SetFilter")
			SetFilter(args);
		else if (command == "GetStats")
			GetStats(args);
	}
	
	private void GetWeapons()
	{
		SetFilter("");
	}
	
	private void SetFilter(string filterName)
	{
		m_weaponIds = new List<string>();
		foreach (CfgWeaponItem weapon in Config.Instance.Weapons.Items)
			if (filterName == "" || weapon.RecommendType == filterName)
				m_weaponIds.Add(weapon.Id);
		m_movie.Call("SetWeapons", m_weaponIds);
	}

	private void GetStats (string weaponID)
	{
		List<string> stats = new List<string>();
		foreach (System.Xml.XmlAttribute parameter in Config.Instance.Weapons.Get(weaponID).Parameters)
			stats.Add(parameter.Name + "=" + parameter.Value);
		m_movie.Call("SetStats", weaponID, stats);
		// Replaces the model shown on the turntable.
		m_model.GetComponent<Rotator>().ShowWeaponModel(weaponID);
	}
}

using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

public class MenuTest : MonoBehaviour
{
	public GameObject m_model;
	
	ScaleformMovie m_movie;
	
	List<string> S;

	private void Start () {
	}

	private void OnScaleformCommand(string command, string args)
	{
	}
	
	private void GetWeapons()
	{
	}
	
	private void SetFilter(string filterName)
	{
	}

	private void GetStats (string weaponID)
	{
	}
}

/*
 * An inspector-set array pairing weapon types with damage coefficients.
 */
using System;
using UnityEngine;

public class Defence : MonoBehaviour
{
	[Serializable]
	public class DefenceItem
	{
		public WeaponParameters.WeaponType m_weaponType;
		public float m_damageCoeff;
	}

	public DefenceItem[] m_parameters;
}

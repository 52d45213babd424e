using UnityEngine;

public class BulletTrailsManager : MonoBehaviour
{
	/// <summary>
	/// The tracer an enemy's shots leave.
	/// </summary>
	public enum ETrailType
	{
		None,
		Bullet,
		Rocket,
	}
}

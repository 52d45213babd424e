using UnityEngine;

/// <summary>
/// What a bullet hit: the body part of the target it struck.
/// </summary>
public class HitParametersObject
{
	public enum BodyPart
	{
		Body,
		Head,
		Arm,
		Leg,
	}
}

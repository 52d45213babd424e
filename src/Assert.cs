/*
 * Assertion helpers that log failures instead of throwing; Debug here is the global wrapper class,
 * so nothing is reported unless Debug.isDebugBuild is true.
 */
using System;
using UnityEngine;


public class Assert
{
    public Assert () { }

	public static void Test(bool comparison, string message) {
		if (!comparison)
			Throw(message);
    }
	
	public static void Test(bool comparison) {
		Test(comparison, "Assert.Test Failed!  No information came in with this assertion");
	}
	
	public static void Throw(string message, UnityEngine.Object thrower) {
        Debug.LogError(message, thrower);
	}
	
	public static void Throw(string message) {
        Debug.LogError(message);
	}
}

/*
 * A ScriptableObject asset holding one development-build flag.
 */
using UnityEngine;

public class Configuration : ScriptableObject
{
	public bool IS_DEVELOPMENT_BUILD;

	private static Configuration s_instance = null;
}

/*
 * A sealed LoggerSingleton of its own type; Request logs through AppLogger.debug.
 */
using UnityEngine;

	public sealed class AppLogger : LoggerSingleton<AppLogger>
	{	
	}

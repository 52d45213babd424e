/*
 * A sealed LoggerSingleton of its own type; DailyBonus logs through Logger.Instance.
 */
using UnityEngine;

namespace Zenmetor.Burstly.Internal
{
	public sealed class Logger : LoggerSingleton<Logger>
	{	
	}
}

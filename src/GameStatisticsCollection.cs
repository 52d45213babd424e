using UnityEngine;
using System.Runtime.CompilerServices;

public class GameStatisticsCollection : ItemCollection<GameStatisticsItem>
{
	public void setStatisticValue (string id, int val)
	{
	}
}

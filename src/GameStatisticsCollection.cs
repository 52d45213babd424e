/*
 * Named integer counters kept in the save. Setting a counter creates it or overwrites it, then
 * marks the save dirty.
 */
using System.Xml;
using UnityEngine;
using System.Runtime.CompilerServices;

public class GameStatisticsCollection : ItemCollection<GameStatisticsItem>
{
	public GameStatisticsCollection () : base ()
	{
	}

	public GameStatisticsCollection (XmlNode node) : base (node)
	{
	}

	public void setStatisticValue (string id, int val)
	{
		GameStatisticsItem item = Get (id);
		if (item == null)
		{
			// The first write of an id creates its item.
			Add (new GameStatisticsItem (id, val));
		}
		else
		{
			item.Count = val;
		}
		// Without a SaveManager the value still changes; only the dirty mark is skipped.
		if (SaveManager.Instance != null)
			SaveManager.Instance.SetDirty ();
	}

	/// <summary>
	/// A statistic never counted reads 0.
	/// </summary>
	public int getStatisticValue (string id)
	{
		GameStatisticsItem item = Get (id);
		return item != null ? item.Count : 0;
	}
}

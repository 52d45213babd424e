using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The daily bonus rewards, one day child per consecutive day.
/// </summary>
public class DailyBonusConfig
{
	private readonly List<RewardData> m_days = new List<RewardData>();

	public DailyBonusConfig(XmlNode node)
	{
		foreach (XmlNode day in node.SelectNodes("day"))
			m_days.Add(new RewardData(day));
	}

	public int DaysCount { get { return m_days.Count; } }

	/// <summary>
	/// The reward of the given consecutive day, counted from 1; days past the last give the last
	/// day's reward.
	/// </summary>
	public RewardData GetReward(int day)
	{
		if (day < 1)
			day = 1;
		return m_days[System.Math.Min(day, m_days.Count) - 1];
	}
}

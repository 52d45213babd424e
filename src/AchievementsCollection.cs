using System.Xml;

/// <summary>
/// Achievements, each reached when its statistic gets to its value.
/// </summary>
public class AchievementsCollection : ItemCollection<AchievementItem>
{
	public AchievementsCollection(XmlNode node) : base(node)
	{
	}
}

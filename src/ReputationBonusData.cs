/*
 * Holds reputation bonus rules from the reputation_bonus node. These are when multikill and
 * headshots-only bonuses start, the multikill time per kill, and the reputation given per kill or
 * per headshot. All are integer attributes defaulting to 0 and are fixed after construction.
 */
using System.Xml;

public class ReputationBonusData
{
	public readonly int multikill_starts_from;
	public readonly int multikill_time_per_kill;
	public readonly int multikill_reputation_per_kill;

	public readonly int headshots_only_starts_from;
	public readonly int headshots_only_reputation_per_headshot;

	public ReputationBonusData(XmlNode node)
	{
		multikill_starts_from = Item.ReadInt(node, "multikill_starts_from", 0);
		multikill_time_per_kill = Item.ReadInt(node, "multikill_time_per_kill", 0);
		multikill_reputation_per_kill = Item.ReadInt(node, "multikill_reputation_per_kill", 0);
		headshots_only_starts_from = Item.ReadInt(node, "headshots_only_starts_from", 0);
		headshots_only_reputation_per_headshot = Item.ReadInt(node, "headshots_only_reputation_per_headshot", 0);
	}
}

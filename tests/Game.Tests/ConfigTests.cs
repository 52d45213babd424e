/*
 * Tests how the game's configuration and texts load. Boot brings up Config and then TextManager
 * under a chosen UI culture, the way the boot scene does. The first test then spot-checks the data
 * read from the shipped files through Config.Instance, DailyDeal and TextManager. The other tests
 * parse single mission nodes built from XML strings and check how text lookup falls back for a
 * language with no locale.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

namespace Game.Tests;

// Inside the namespace, so Xunit's Assert is found before the game's global Assert.
using Xunit;

public class ConfigTests
{
	/// <summary>
	/// Parses a literal XML string and returns its root element, so that one mission element can be
	/// given to the MissionData constructor without any file.
	/// </summary>
	private static XmlNode Node(string xml)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(xml);
		return doc.DocumentElement;
	}

	/// <summary>
	/// Starts Config and TextManager as the boot scene does, with the given UI language.
	/// </summary>
	private static void Boot(string culture)
	{
		TestEngine.Fresh();
		// CurrentUICulture is saved here and restored in the finally block, so the chosen language
		// applies only while the two components are added and, since the objects are active,
		// awoken. Later tests therefore see the original culture even if adding a component
		// throws.
		CultureInfo saved = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		try
		{
			new GameObject("Config").AddComponent<Config>();
			new GameObject("TextManager").AddComponent<TextManager>();
		}
		finally
		{
			CultureInfo.CurrentUICulture = saved;
		}
	}

	[Fact]
	public void BootLoadsTheShippedConfigStoreAndTexts()
	{
		Boot("ru-RU");
		Config config = Config.Instance;

		Assert.Equal(2, config.Locations.Count);
		List<MissionData> missions = config.GetMissions("bindad", MissionData.Type.Base);
		Assert.Equal(new[] { "bindad_m1", "bindad_m2" }, missions.ConvertAll(m => m.IdString));
		Assert.Equal(MissionData.TimeLimit.Loose, missions[1].TimeLimitType);
		Assert.Equal(180f, missions[1].TimeLimitValue);
		Assert.Equal(new[] { "wave_bindad_m1_1", "wave_bindad_m1_2" }, missions[0].Waves);
		Assert.Equal(200, missions[0].RewardPerMission.Soft);
		MissionData arcade = Assert.Single(config.GetMissions("khan_airfield", MissionData.Type.Arcade));
		Assert.Equal(MissionData.Type.Arcade, arcade.MissionType);
		Assert.Equal(2, config.Chapters[1].EliteMissionShifts.Count);

		CfgWeaponItem weapon = config.Weapons.Get("wpn_m29");
		Assert.Equal(6, weapon.Parts.Count);
		Assert.Equal(WeaponsHelper.EPartType.Scope, config.WeaponsParts.Get(weapon.Parts[2]).Type);
		Assert.Equal("100", weapon.Parameters["damage"].Value);

		foreach (string id in new[] { "medikit_01", "airstrike_01", "airstrike_02", "airstrike_03" })
		{
			Assert.NotNull(config.Store.Get(id));
			Assert.NotNull(config.Useable.Get(id));
		}
		StoreItem svd = config.Store.Get("wpn_svd");
		Assert.Equal(3000, svd.PriceSoft);
		Assert.Equal(4000, svd.PriceSoftOld);
		Assert.Equal("STAT_ZOOM", svd.Stats[3].Name);
		Assert.Equal(1, config.Store.tabBadge_packs);
		Assert.Equal(10, config.IAPList.Get("iap_hc_10").Reward.Hard);
		Assert.Equal("hc_10", config.IAPList.ProductIDs[0]);
		Assert.Equal(3, config.Packs.Get("pack_starter").Items[0].Quantity);
		Assert.Equal(7, config.DailyBonusConfig.DaysCount);
		// Day 9 is past the seven counted days, yet it still yields a reward, of 5 hard currency.
		Assert.Equal(5, config.DailyBonusConfig.GetReward(9).Hard);
		Assert.Equal(2, config.InitialInventory.Get("medikit_01").Quantity);
		Assert.NotNull(config.InitialWeaponsInstances.Get("wpn_m29"));
		Assert.Equal("kills", config.Achievements.Get("ach_first_blood").Stat);
		Assert.Equal(100f, config.CommonSettings.PlayerHealth);

		// The daily deal walks its items and wraps around.
		string first = DailyDeal.CurrentItem.Id;
		DailyDeal.MoveNext();
		Assert.NotEqual(first, DailyDeal.CurrentItem.Id);
		DailyDeal.MoveNext();
		DailyDeal.MoveNext();
		Assert.Equal(first, DailyDeal.CurrentItem.Id);

		// With the ru-RU culture used by Boot, the location's title key resolves to the Russian
		// text.
		Assert.Equal("Биндад", TextManager.GetString(config.Locations[0].Title));
	}

	/// <summary>
	/// The rows set out the parsing rules. Type and limit names match regardless of case ('base',
	/// 'Arcade', 'WIN'). An unknown type gives Unknown, and an unknown limit gives NotUsed with the
	/// value read as 0 rather than the attribute's 30. '60.5' parses with a decimal point.
	/// </summary>
	[Theory]
	[InlineData("missionType='base' timeLimitType='loose' timeLimitValue='90'", MissionData.Type.Base, MissionData.TimeLimit.Loose, 90f)]
	[InlineData("missionType='Arcade' timeLimitType='WIN' timeLimitValue='60.5'", MissionData.Type.Arcade, MissionData.TimeLimit.Win, 60.5f)]
	[InlineData("missionType='boss' timeLimitType='draw' timeLimitValue='30'", MissionData.Type.Unknown, MissionData.TimeLimit.NotUsed, 0f)]
	public void MissionTypeAndTimeLimitReadTheirValues(string attributes, MissionData.Type type, MissionData.TimeLimit limit, float seconds)
	{
		MissionData mission = new MissionData(Node("<mission " + attributes + " />"));
		Assert.Equal(type, mission.MissionType);
		Assert.Equal(limit, mission.TimeLimitType);
		Assert.Equal(seconds, mission.TimeLimitValue);
	}

	[Fact]
	public void TextsFallBackToTheFirstLocaleForAnUnknownLanguage()
	{
		// German has no locale in the shipped texts, so the lookup falls back to the first locale,
		// and a key with no text at all comes back unchanged.
		Boot("de-DE");
		Assert.Equal("Bindad", TextManager.GetString("LOC_BINDAD_TITLE"));
		Assert.Equal("NO_SUCH_TEXT", TextManager.GetString("NO_SUCH_TEXT"));
	}
}

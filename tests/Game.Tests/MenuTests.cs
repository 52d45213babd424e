/*
 * Boots the game to the intro scene and drives the menu movie with text commands, reading its
 * replies from what it prints to the console. The tests check that store, panel, equip and setting
 * commands change the save and send the new state back. They also check that too little currency
 * offers in-app purchases while an unpaid bank purchase grants nothing. Finally, the daily bonus
 * must grow with consecutive days and start over after a gap.
 */
using System;
using System.IO;
using UnityEngine;
using Zenmetor.Burstly;

namespace Game.Tests;

using Xunit;

public class MenuTests
{
	private static SaveManager Boot(bool fresh)
	{
		// fresh starts from empty storage. Otherwise Reset keeps the save file, so the reboot
		// reads it back, which BonusAfter depends on.
		if (fresh)
			TestEngine.Fresh();
		else
			EngineHost.Reset();
		SaveManager.AdManagerInit = false;
		Scenes.Register();
		EngineHost.LoadLevel(Scenes.INTRO);
		EngineHost.RunSeconds(1);
		return SaveManager.Instance;
	}

	// A click in the menu movie, and what the screen printed.
	private static string Say(string command, string args)
	{
		StringWriter screen = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(screen);
		ScaleformMovie.active.SendCommand(command, args);
		EngineHost.RunFrame();
		Console.SetOut(stdout);
		return screen.ToString();
	}

	[Fact]
	public void CommandsChangeTheSaveAndTheMovieGetsTheNewData()
	{
		SaveManager save = Boot(true);
		save.softCurrency = 3500;
		save.NextChapter();
		Assert.Contains("SetStoreItem(wpn_svd, 0, buy_weapon, SVD", Say("store", ""));
		Assert.Contains("sale, Sale, 2, false, false, 1, [Damage: 140", Say("panel", "wpn_svd buy_weapon sc"));
		// 3500 less the SVD's price leaves 500.
		Assert.Equal(500, save.softCurrency);
		Assert.Equal(4, save.weaponInstances.Get("wpn_svd").Parts.Count);
		Assert.Contains("SetPlayerBackpack(wpn_m29, wpn_svd,", Say("equip", "wpn_svd 1"));
		Assert.Contains("SetSettings(true, false,", Say("setting", "music off"));
		Assert.False(save.settingsMusic);
		// an item priced in gold only is charged in gold from the cash button too
		save.hardCurrency = 12;
		Say("panel", "airstrike_03 buy_equip sc");
		// Gold drops from 12 to 0 while cash stays at 500, so airstrike_03's price was taken in
		// gold even through the sc button.
		Assert.Equal(0, save.hardCurrency);
		Assert.Equal(500, save.softCurrency);
		Assert.Equal(1, save.inventory.GetItemQuantity("airstrike_03"));
	}

	[Fact]
	public void TooLittleCurrencyAsksForIapsAndAnUnpaidBankPurchaseGrantsNothing()
	{
		SaveManager save = Boot(true);
		int soft = save.softCurrency, hard = save.hardCurrency;
		Assert.Contains("SetIapsForItem(wpn_svd, [iap_hc_10, iap_hc_50, iap_sc_1000])", Say("panel", "wpn_svd buy_weapon sc"));
		Assert.Contains(TextManager.GetString("MSG_IAP_FAILED"), Say("buy_bank", "iap_hc_50"));
		Assert.Equal(soft, save.softCurrency);
		Assert.Equal(hard, save.hardCurrency);
		Assert.Null(save.weaponInstances.Get("wpn_svd"));
	}

	// The soft currency a new start (or a resume) gives, the last bonus being that many hours ago.
	private static int BonusAfter(int hours, bool resume = false)
	{
		int soft = SaveManager.Instance.softCurrency;
		SaveManager.Instance.Save();
		// Moving the stored last save date back by the given hours makes the next start see that
		// much time as passed.
		Burstly.Instance.SetLastSaveDate(BurstlyNativeIdentifier.PRODUCTION_NATIVE_IDENTIFIER, DateTime.UtcNow.AddHours(-hours));
		if (!resume)
			return Boot(false).softCurrency - soft;
		GameObject.Find("DailyBonus component").SendMessage("OnApplicationPause", false);
		EngineHost.RunFrame();
		return SaveManager.Instance.softCurrency - soft;
	}

	[Fact]
	public void DailyBonusCountsConsecutiveDaysAndStartsOverAfterABreak()
	{
		// The first start gives the initial reward plus the first day's 100.
		Assert.Equal(Config.Instance.InitialReward.Soft + 100, Boot(true).softCurrency);
		// Each further day (25 h) adds 100 more, giving 200 and then 300. One hour later gives
		// nothing. A resume a day on gives 400, and after 49 h the count restarts at 100.
		Assert.Equal(200, BonusAfter(25));
		Assert.Equal(300, BonusAfter(25));
		Assert.Equal(0, BonusAfter(1));
		// a resume on the next day checks again and keeps the count
		Assert.Equal(400, BonusAfter(25, true));
		Assert.Equal(100, BonusAfter(49));
	}
}

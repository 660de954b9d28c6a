/*
 * These tests play the economy through the running game. Each test starts with StartTests.Launch,
 * drives the game with Player.Line commands or direct calls on FPI.inst and other classes, and
 * then checks two things: the text that Player.Screen returns, and the save sections read through
 * the P, T and K shortcuts. Where a test calls SaveObject.Load("") before its checks, the asserted
 * values come from what was stored, not from memory alone. Some tests set save fields directly to
 * reach a state quickly, such as a chest level, a rift count or a sale end time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EconomyTests
{
	/// <summary>
	/// These are properties, not cached fields, so every use calls SaveObject.Get again and sees
	/// the section that a SaveObject.Load has just replaced.
	/// </summary>
	static Progress P => SaveObject.Get<Progress>();
	static Times T => SaveObject.Get<Times>();
	static KongStats K => SaveObject.Get<KongStats>();

	/// <summary>
	/// The tests add golds / 100 and numKeys to this sum, so prizes of different kinds are counted
	/// together as a single number.
	/// </summary>
	static int Consumables => (int)P.chiliBomb + (int)P.fuelFajita + (int)P.paparazziPepper + (int)P.willDoubleMoney;

	[Fact]
	public void J7_TheChestFillsWithTimeIsCollectedAndTheFirstChestUnlocks()
	{
		StartTests.Launch();
		Player.Line("AddTime");
		// With the chest at its starting level, one AddTime puts 1000 golds in the chest.
		Assert.Equal(1000, (long)P.goldsInChest);
		Assert.True(UI.Get("fullClip", true).gameObject.activeSelf);
		Player.Line("ShowChest");
		Assert.Contains("page pop_chestUnlockFirst", Player.Screen());
		Player.Line("OnShowChest");
		Player.Line("GetChestMoneyPop");
		Player.Line("UnlockFirstChest");
		SaveObject.Load("");
		// Collecting the chest moves its 1000 golds into golds and leaves the chest empty, and
		// unlocking the first chest sets chestLevel to 1.
		Assert.Equal((1000, 0L, 1), ((long)P.golds, (long)P.goldsInChest, (int)P.chestLevel));
		// At level 1 the next upgrade needs 3 keys, the same threshold that KeysUpgradeTheChest
		// checks.
		Assert.Contains("text KeyText1: 0 / 3", Player.Screen());
	}

	[Fact]
	public void J8_APinataPackOpensAPinataWhoseHitsBecomePrizesAndAnUnpaidSuperPinataGrantsNothing()
	{
		StartTests.Launch();
		Player.Line("pinataPack1");
		Assert.Contains("page sc_pinata", Player.Screen());
		Assert.Equal(0, (int)K.nP);
		// The loop condition i-->0 tests first and then decrements, so the body runs exactly four
		// times (i = 3, 2, 1, 0).
		for(int i = 4; i-->0;) Player.Line("HitPinata");
		Assert.Contains("text prize2:", Player.Screen());
		Assert.DoesNotContain("text prize3:", Player.Screen());
		Player.Line("PressFinishPinataButton");
		Assert.DoesNotContain("page sc_pinata", Player.Screen());
		SaveObject.Load("");
		// The four hits give three grants in total, across golds, keys and consumables.
		Assert.Equal(3, (long)P.golds / 100 + P.numKeys + Consumables);

		Player.Line("BuySuperPinata");
		// Without a payment, BuySuperPinata records nothing and opens no pinata page.
		Assert.Equal((0, false), ((int)K.nSP, (bool)K.sp));
		Assert.DoesNotContain("page sc_pinata", Player.Screen());
	}

	[Fact]
	public void J9_AFlashSaleStartsEndsWithItsTimeAndASoldProductIsNotOfferedAgain()
	{
		StartTests.Launch();
		Player.Line("SpawnFlashSale");
		var sale = P.currentSale;
		Assert.Contains(sale, BuyWithMoneyButton.buyWithMoneyItems.Keys);
		Assert.True(T.inSale && P.wasInSale && T.saleFinish > T.now);
		Assert.Contains("page sc_newSale", Player.Screen());
		Player.Line("BuyInFlashSale");
		Assert.Equal((sale, false, false), (P.currentSale, (bool)K.dc, (bool)K.sp));

		// Moving the end time into the past lets the clock end the sale during the 60 frames that
		// follow.
		T.saleFinish = T.now - 1;
		Player.Line("wait 60");
		Assert.Equal(("", false), (P.currentSale, T.inSale));

		// Each other product is made the current sale and finished, which leaves the first sale as
		// the only unfinished product. Buying it at 453 did not exclude it, as the next spawn
		// shows.
		foreach(var id in BuyWithMoneyButton.buyWithMoneyItems.Keys.Where(k => k != sale)){
			P.currentSale = id;
			FlashSale.FinishSaleForReal();
		}
		Player.Line("SpawnFlashSale");
		Assert.Equal(sale, P.currentSale);
		// Once the last product is finished too, nothing is left to offer, and a spawn leaves
		// currentSale empty.
		FlashSale.FinishSaleForReal();
		Player.Line("SpawnFlashSale");
		Assert.Equal("", P.currentSale);
	}

	[Fact]
	public void J10_TimeTravelRunsTheCutsceneAndKeepsWhatNewGamePlusKeeps()
	{
		StartTests.Launch();
		// Every field is set away from its default, so the checks at 487 to 490 can tell what new
		// game plus resets and what it keeps.
		P.rift = 6; P.candiesTotal = 4; P.candyDust = 50; P.recipePieces = 5; P.golds = 5000; P.chiliBomb = 3;
		P.startingCashLevel = 1; P.unlockedMods.Add("bob"); P.chestLevel = 3;
		K.sp = true; K.earn2 = 777; SaveObject.Get<Settings>().language = 2;
		Player.Line("ShowNewGamePlusScreen");
		Assert.Contains("text candies: 3", Player.Screen());
		Player.Line("NewGamePlusActivate");
		Assert.Contains("page pop_confirmNewGamePlus", Player.Screen());
		Player.Line("NewGamePlusActivate2");
		Assert.Contains("page TimeTravelCutscene", Player.Screen());
		// 600 frames are enough for the time-travel cutscene to end on the first comic strip page.
		Player.Line("wait 600");
		Assert.Contains("page comicStrip_begin2", Player.Screen());
		SaveObject.Load("");
		Assert.Equal((1, 0, 0), (P.ngp, (int)P.rift, (int)P.chestLevel));
		// Golds go from 5000 to 1000, recipe pieces from 5 to 3 and chili bombs to 0, while
		// candies and candy dust stay as they were.
		Assert.Equal((1000L, 4, 50L, 3, 0), ((long)P.golds, (int)P.candiesTotal, (long)P.candyDust, (int)P.recipePieces, (int)P.chiliBomb));
		Assert.Equal((1, true, 777L, 2), ((int)P.startingCashLevel, (bool)K.sp, K.earn2, SaveObject.Get<Settings>().language));
		Assert.Contains("bob", P.unlockedMods);
	}

	[Fact]
	public void J11_RecipesUnlockWithPiecesUntilTheBeastAndModsTurnOnAndOff()
	{
		StartTests.Launch();
		// 19 pieces are enough for the three recipes that unlock here; the loop tries every
		// recipe, but the count at 500 is 3.
		P.recipePieces = 19;
		Assert.True(Master.caller.Echo("ArecipeIsAvailable"));
		foreach(var r in RecipeThumb.recipes) Player.Line("unlockRecipe " + r);
		Assert.Equal(3, P.unlockedRecipes.Count);
		Assert.False(Master.caller.Echo("ArecipeIsAvailable"));
		// With 5 more pieces, recipe4 unlocks; it completes the book and adds the beast character.
		P.recipePieces = 5;
		Player.Line("unlockRecipe recipe4");
		Assert.Contains("beast", P.characters);
		Assert.Contains("page pop_RecipeBookCompleted", Player.Screen());

		Player.Line("ShowGlitchShop");
		Assert.Contains("text title: Bob", Player.Screen());
		Assert.True(Master.caller.Echo("AglitchIsAvailable"));
		Player.Line("SelectMyModEntry launchaSwitch");
		// Selecting bob twice turns it on and then off again, so only launchaSwitch stays active.
		Player.Line("SelectMyModEntry bob");
		Player.Line("SelectMyModEntry bob");
		Assert.Equal(new[] { "launchaSwitch" }, P.activeMods);
		Assert.False(Master.caller.Echo("AglitchIsAvailable"));
	}

	[Fact]
	public void TheChestIsCappedByItsLevelAndDoubledByTheAdAndTheBoughtDoubler()
	{
		StartTests.Launch();
		P.chestLevel = 2;
		Player.Line("AddTime");
		Player.Line("AddTime");
		// At chest level 2 the chest holds 3000 after two AddTime calls.
		Assert.Equal(3000, (long)P.goldsInChest);
		K.bc = true;
		FPI.inst.GetChestMoneyDouble(null);
		// The chest's 3000 golds, doubled by the ad and doubled again by the bought doubler
		// (K.bc), give 3000 × 2 × 2 = 12000.
		Assert.Equal(12000, (long)P.golds);
		Player.Line("wait 60");
		Assert.Equal(0, (long)P.goldsInChest);
	}

	[Fact]
	public void KeysUpgradeTheChestAtTheirThresholdsUpToTheLastLevel()
	{
		StartTests.Launch();
		P.chestLevel = 1; P.numKeys = 2;
		// At level 1 the threshold is 3 keys, so 2 keys are not enough to upgrade.
		Assert.False(FPI.inst.ChestCanBeUpgraded());
		P.numKeys = 3;
		Player.Line("SpawnKey");
		Assert.Equal(2, (int)P.chestLevel);
		Assert.Contains("page pop_pinataTimeUnlocked", Player.Screen());
		Assert.Contains("text KeyText1: 0 / 5", Player.Screen());
		// The last index of keysForChest is the top level; from there no number of keys allows an
		// upgrade.
		P.chestLevel = ShopStats.keysForChest.Length - 1; P.numKeys = 1000;
		Assert.False(FPI.inst.ChestCanBeUpgraded());
	}

	[Fact]
	public void DustBecomesCandiesWithTheRiftMultiplierUntilTheRiftOverflows()
	{
		StartTests.Launch();
		// 250 dust becomes 2 candies with 50 dust left over, so one candy costs 100 dust.
		FPI.inst.updateDust(250);
		Assert.Equal((2, 50L), ((int)P.candiesTotal, (long)P.candyDust));
		P.rift = 3;
		// At rift 3, adding 10 dust raises the dust by 40, from 50 to 90.
		FPI.inst.addDustThisGame(10);
		Assert.Equal((2, 90L), ((int)P.candiesTotal, (long)P.candyDust));
		FPI.inst.addRiftThisGame(1);
		Assert.Equal((3, 0L), ((int)P.candiesTotal, (long)P.candyDust));
		P.rift = 5;
		Assert.False(FPI.inst.RiftOverflow());
		FPI.inst.addRiftThisGame(1);
		Assert.True(FPI.inst.RiftOverflow());
		// After the overflow the candies and dust stay unchanged, and the token multiplier reads
		// 6.
		Assert.Equal((3, 0L, 6f), ((int)P.candiesTotal, (long)P.candyDust, CharacterStats.currentTokenMultiplier));
		P.tokenMultiplierLevel = 1;
		Assert.False(FPI.inst.RiftOverflow());
	}

	[Fact]
	public void TheTimedPinataAndTheDoubleMoneyFollowTheClock()
	{
		StartTests.Launch();
		P.chestLevel = 2; P.willDoubleMoney = 2;
		// The last pinata tick is only 10 seconds back, so 60 frames of waiting do not make the
		// pinata ready; the AddTime at 577 does.
		T.lastPinataTick = T.now - 10;
		Loto.BeginTwiceMoneyForRealReal();
		// Starting double money uses one of the two stored doublers and sets 1800 on its timer.
		Assert.Equal((1800f, 1), ((float)T.doubleMoneyTimeLeft, (int)P.willDoubleMoney));
		Player.Line("wait 60");
		Assert.False((bool)T.pinataReady);
		Player.Line("AddTime");
		Assert.True((bool)T.pinataReady);
		Assert.Equal(0f, (float)T.doubleMoneyTimeLeft);
		Loto.BeginTwiceMoneyForRealReal();
		// With the decrease stopped, the AddTime at 582 leaves the timer at its full 1800.
		RealTimeClock.stopDoublemoneyDecrease = true;
		Player.Line("AddTime");
		Assert.Equal(1800f, (float)T.doubleMoneyTimeLeft);
	}

	[Fact]
	public void MissionCardsRevealGrantedPrizesThenTheContinueButtonShows()
	{
		StartTests.Launch();
		var cont = UI.Get("missionContinue1", true).gameObject;
		// The button is hidden first, so the check at 597 shows that the cards switched it back
		// on.
		cont.SetActive(false);
		FPI.inst.OpenCard(Vector3.zero, 1, 2);
		FPI.inst.OpenCard(Vector3.zero, 2, 2);
		Player.Line("wait 20");
		Assert.False(cont.activeSelf);
		Player.Line("wait 60");
		Assert.True(cont.activeSelf);
		// Two opened cards give two grants and two prize labels.
		Assert.Equal(2, (long)P.golds / 100 + P.numKeys + Consumables);
		Assert.Equal(2, Player.Screen().Split('\n').Count(l => l.StartsWith("text prize:")));
		Master.caller.Call("missionFinished0");
		Player.Line("wait 1");
		Assert.DoesNotContain("text prize:", Player.Screen());
	}
}

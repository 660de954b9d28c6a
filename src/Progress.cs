/*
 * Progress section of the save, serialized by SaveObject and read live through
 * SaveObject.Get<Progress>().
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Progress
{
	// obscured counters (read with (int)/(long)/(float)/(bool) casts, ++/--)
	public ObscuredInt rift, candiesTotal, candyGiveaway, cashMultFromNewGameLevel, chestLevel, chiliBomb, fuelFajita,
		paparazziPepper, willDoubleMoney, popTarts, overclockLevel, recipePieces, startingCashLevel, tokenMultiplierLevel;
	/// <summary>
	/// RealTimeClock recomputes goldsInChest from elapsed time, capped at 1000 × (chestLevel + 1):
	/// chestLevel 2 gives 3000, and two of the four fill hours give 1500.
	/// </summary>
	public ObscuredLong golds, candyDust, goldsInChest;
	public ObscuredFloat bestDistance, bestDistanceRift;
	public ObscuredBool reachedBag;
	// plain values
	public int ngp, numKeys, lastStep, candyDustThisGame, riftGummyColor1, riftGummyColor2, riftGummyColor3;
	/// <summary>
	/// Copied from LastBoss.bossHealth when the object is built, which includes each new game.
	/// </summary>
	public float lastBossHealth = LastBoss.bossHealth;
	public string currentSale = "";
	public List<float> bonusPercentAppear1 = new List<float>(), bonusPercentAppear2 = new List<float>();
	/// <summary>
	/// ModEntry adds a mod to unlockedMods on its first select and toggles it in activeMods.
	/// </summary>
	public List<string> activeMods = new List<string>(), unlockedMods = new List<string>(),
		characters = new List<string> { "burrito", "pollo", "pineapple" };
	/// <summary>
	/// Only firstLaunch starts true; every other flag in this list starts false.
	/// </summary>
	public bool hadTuto, firstLaunch = true, recipesSeen, recipesUnlocked, glitchUnlocked, glitchSeen, timeTravelUnlocked,
		timeTravelSeen, justFinishedRift, shownRiftReset, consumablesAvailable, portalOpen, firstTimedPinata,
		checkedRecipesForStuff, checkedGlitchForStuff, isAerodynamicsUnlocked, isRatingFlowUnlocked, isRatingFlowUnlocked2,
		clickedMissions, wasInSale, polloPlayed, buffedOut, previouslyBuffedOut, opponents3Available, opponents4Available,
		opponents5Available, isStrengthUnlocked, isCakeCarverUnlocked, isCopControlUnlocked, isCorruptedCopsUnlocked,
		isLuckyGummyUnlocked, isBodyBuildingUnlocked, isLuckUnlocked, isBarrelUnlocked, isFlappyUnlocked, isCactusUnlocked,
		isDrillUnlocked, opponentsAvailable, portalOpenedOnce, isStompInDoorUnlocked;
	// kept across a new game plus (FPI.NewGamePlusActivate3)
	public bool showNyan, drillHit, adGummy, flashUnlocked;
	/// <summary>
	/// RecipeThumb appends here; once all four RecipeThumb.recipes are present, FinishedRecipes
	/// runs.
	/// </summary>
	public List<string> unlockedRecipes = new List<string>(), listOfCaughtSpecials = new List<string>();
}

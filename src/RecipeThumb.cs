/*
 * Each thumb registers an availability test on Master.caller in Awake and cancels it in OnDestroy;
 * UnlockMe spends pieces, records the recipe and saves.
 */
using System;
using UnityEngine;

// A recipe in the recipe book: unlocked with recipe pieces; the whole book unlocks the beast.
public class RecipeThumb : MonoBehaviour
{
	public static string[] recipes = { "recipe1", "recipe2", "recipe3", "recipe4" };
	const int piecesPerRecipe = 5;
	public string myRecipe;
	Func<bool> available;

	void Awake()
	{
		// True only while this recipe is still locked and at least five pieces are held.
		available = () => !SaveObject.Get<Progress>().unlockedRecipes.Contains(myRecipe) && (int)SaveObject.Get<Progress>().recipePieces >= piecesPerRecipe;
		Master.caller.Listen("ArecipeIsAvailable", available);
	}

	public void UnlockMe()
	{
		var p = SaveObject.Get<Progress>();
		if(!available()) return;
		// For example, 7 pieces leave 2.
		p.recipePieces = (int)p.recipePieces - piecesPerRecipe;
		p.unlockedRecipes.Add(myRecipe);
		FPI.inst.UpdateRecipeNumber();
		if(Array.TrueForAll(recipes, p.unlockedRecipes.Contains)) FPI.inst.FinishedRecipes();
		SaveObject.Save();
	}

	void OnDestroy()
	{
		Master.caller.CancelListen("ArecipeIsAvailable", available);
	}
}

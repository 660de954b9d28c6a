using System;

// Balance formulas.
public static class CharacterStats
{
	// Minutes of double money a consumable gives.
	public static float cashDoublerTime = 30;

	// Each rift adds one to the candy multiplier, up to the cap its level allows.
	public static float currentTokenMultiplier {
		get {
			var p = SaveObject.Get<Progress>();
			return 1 + Math.Min(Math.Max(0, (int)p.rift), maxTokenMult((int)p.tokenMultiplierLevel));
		}
	}

	public static float cashMultiplier(int level) => 1 + level * .5f;
	public static long startingMoney(int level) => 1000L * level;
	public static int maxTokenMult(int level) => 5 * (level + 1);
}

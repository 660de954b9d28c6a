public static class CharacterStats
{
	public static float cashDoublerTime;
	public static float currentTokenMultiplier;
	public static float cashMultiplier(int level) => throw null;
	public static long startingMoney(int level) => throw null;
	public static int maxTokenMult(int level) => throw null;
}

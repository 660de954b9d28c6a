// Shop tables.
public static class ShopStats
{
	// Keys owned in all to reach each chest level (level 1 is free); the last level is the highest.
	public static int[] keysForChest = { 0, 0, 3, 8, 15, 25 };
	// Candy dust that makes one candy.
	public static int dustNeeded = 100;
}

public static class ShopStats
{
	public static int[] keysForChest;
	public static int dustNeeded;
}

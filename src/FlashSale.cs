public static class FlashSale
{
	public static void DecideForADiscount() => throw null;
	public static void FinishSale() => throw null;
	public static void FinishSaleForReal() => throw null;
}

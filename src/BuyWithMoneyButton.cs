using System.Collections.Generic;

// A real-money product that can go on flash sale: the sale id (Progress.currentSale) and the product bought during the sale.
public class BuyWithMoneyButton
{
	public static Dictionary<string, BuyWithMoneyButton> buyWithMoneyItems = new Dictionary<string, BuyWithMoneyButton> {
		{ "t05_doublechest", new BuyWithMoneyButton { myBuyFlash = "t02_doublechest_flash" } },
		{ "t10_candycloner", new BuyWithMoneyButton { myBuyFlash = "t05_candycloner_flash" } },
		{ "t12_superpinatas", new BuyWithMoneyButton { myBuyFlash = "t06_superpinatas_flash" } },
	};
	public string myBuyFlash;
}

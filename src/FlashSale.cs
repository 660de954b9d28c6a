using System.Collections.Generic;
using UnityEngine;

// Flash sales: one product not sold yet goes on sale for a day.
public static class FlashSale
{
	const float saleHours = 24;

	public static void DecideForADiscount()
	{
		var p = SaveObject.Get<Progress>();
		var t = SaveObject.Get<Times>();
		var ids = new List<string>(BuyWithMoneyButton.buyWithMoneyItems.Keys);
		ids.RemoveAll(t.flashSold.Contains);
		if(ids.Count == 0) return;
		p.currentSale = ids[Random.Range(0, ids.Count)];
		p.wasInSale = t.inSale = true;
		t.saleFinish = t.now + saleHours * 3600;
		UI.GetPage("sc_newSale").Show();
	}

	// The sale's time is over.
	public static void FinishSale()
	{
		SaveObject.Get<Progress>().currentSale = "";
		SaveObject.Get<Progress>().wasInSale = SaveObject.Get<Times>().inSale = false;
		UI.GetPage("sc_newSale").Hide();
	}

	// The product on sale was bought: it is not offered again.
	public static void FinishSaleForReal()
	{
		SaveObject.Get<Times>().flashSold.Add(SaveObject.Get<Progress>().currentSale);
		FinishSale();
	}
}

using System;

// The real-time clock: Times.now in seconds, the chest filling, the timed pinata, the double money and the sale's end.
public class RealTimeClock
{
	public static RealTimeClock instance;
	public static bool stopDoublemoneyDecrease;
	public static bool seeingChest;
	public static long chestMax;
	public static float hoursToFillPinatas = 4;
	const float hoursToFillChest = 4;
	// Times.now counts seconds from here: a recent origin keeps the float save fields within a few seconds.
	static readonly DateTime epoch = new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	static int frames;

	// Idempotent: the clock updates every frame while the chest is seen, else once a second.
	public static void Initialize()
	{
		if(instance == null) instance = new RealTimeClock();
		PuppetMaster.SetUpdate(() => { if(seeingChest || ++frames % 60 == 0) instance.UpdateTimeInside(); }, "realTimeClock");
		Master.caller.CancelListen("openChests", OpenChests);
		Master.caller.Listen("openChests", OpenChests);
		instance.UpdateTimeInside();
	}

	static void OpenChests() => FPI.inst.GetChestMoney2(null);

	public static void resetChest()
	{
		var t = SaveObject.Get<Times>();
		t.lastChestUpdate = t.now;
		SaveObject.Get<Progress>().goldsInChest = 0;
	}

	public bool fartherThanFirstScreen;
	public bool doNotNewSession;

	public void UpdateTimeInside()
	{
		var t = SaveObject.Get<Times>();
		var p = SaveObject.Get<Progress>();
		t.now = (float)(DateTime.UtcNow - epoch).TotalSeconds + t.addedTime;

		chestMax = 1000L * ((int)p.chestLevel + 1);
		if(t.lastChestUpdate == 0) t.lastChestUpdate = t.now;
		p.goldsInChest = (long)Math.Min(chestMax, Math.Round(chestMax * (t.now - t.lastChestUpdate) / (hoursToFillChest * 3600)));
		if((long)p.goldsInChest >= chestMax && FPI.inst != null) FPI.inst.ChestMax();

		if((int)p.chestLevel >= 2){
			if((bool)t.pinataReady) t.lastPinataTick = t.now;
			else if(t.now - (float)t.lastPinataTick >= hoursToFillPinatas * 3600) t.pinataReady = true;
		}

		if(t.lastDoubleMoneyUpdate == 0) t.lastDoubleMoneyUpdate = t.now;
		if((float)t.doubleMoneyTimeLeft > 0 && !stopDoublemoneyDecrease){
			t.doubleMoneyTimeLeft = Math.Max(0, (float)t.doubleMoneyTimeLeft - (t.now - t.lastDoubleMoneyUpdate));
			if((float)t.doubleMoneyTimeLeft == 0) FPI.UpdateConsumableDisplay();
		}
		t.lastDoubleMoneyUpdate = t.now;

		if(t.inSale && t.now >= t.saleFinish) FPI.FinishSale();
	}
}

/*
 * Times section of the save; RealTimeClock recomputes now as seconds since its epoch plus
 * addedTime, and the stored timestamps are compared against it.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Times
{
	public float now, adTime, adBias, cwTime, cwBias, lastChestUpdate, lastDoubleMoneyUpdate, nextSale, lastNextSaleUpdate,
		saleFinish, lastSaleFinishUpdate, lastTotalTimeUpdate, addedTime;
	public ObscuredFloat lastPinataTick, doubleMoneyTimeLeft, lastChestOpened;
	public ObscuredBool pinataReady;
	public bool inSale;
	public List<string> flashSold = new List<string>();
}

using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

// The pinata and the prize cards: each prize is drawn among gold, a key and the consumables, and granted to the save.
public class Loto
{
	public static bool isSuper;
	public static bool pinataShown;
	public Action finishPinataCallback;
	static readonly string[] prizeNames = { "gold", "key", "chiliBomb", "fuelFajita", "paparazziPepper", "willDoubleMoney" };
	readonly List<int> prizes = new List<int>();
	readonly List<GameObject> cards = new List<GameObject>();
	int cardsMoving;

	int hitsToBreak => isSuper ? 6 : 3;
	long gold => isSuper ? 500 : 100;

	// When no double money runs, the next double-money consumable starts.
	public static void BeginTwiceMoneyForRealReal()
	{
		var p = SaveObject.Get<Progress>();
		var t = SaveObject.Get<Times>();
		if((float)t.doubleMoneyTimeLeft > 0 || (int)p.willDoubleMoney <= 0) return;
		p.willDoubleMoney--;
		t.doubleMoneyTimeLeft = CharacterStats.cashDoublerTime * 60;
		FPI.UpdateConsumableDisplay();
	}

	public void BeginPinata(bool isSuper)
	{
		Loto.isSuper = isSuper;
		pinataShown = true;
		prizes.Clear();
		UI.GetPage("sc_pinata").Show();
		for(int i = 6; i-->0;) PrizeText(i).text = "";
		UI.Get("pinataContinue", true).gameObject.SetActive(false);
	}

	// Each hit draws a prize; the last one breaks the pinata and the finish button shows.
	public void HitPinata()
	{
		if(!pinataShown || prizes.Count >= hitsToBreak) return;
		int prize = Draw();
		PrizeText(prizes.Count).text = PrizeName(prize);
		prizes.Add(prize);
		if(prizes.Count == hitsToBreak) UI.Get("pinataContinue", true).gameObject.SetActive(true);
	}

	public void FinishFinishPinata()
	{
		var pos = UI.GetPage("sc_pinata").transform.position;
		for(int i = prizes.Count; i-->0;) Grant(prizes[i], pos);
		prizes.Clear();
		pinataShown = false;
		UI.GetPage("sc_pinata").Hide();
		UI.Get("pinataContinue", true).gameObject.SetActive(false);
		MissionMaster2.Call("pinata");
		SaveObject.Save();
		// The callback waits for the last pending pinata.
		var k = SaveObject.Get<KongStats>();
		if((int)k.nP > 0 || (int)k.nSP > 0 || finishPinataCallback == null) return;
		var act = finishPinataCallback;
		finishPinataCallback = null;
		act();
	}

	// A mission reward card: it moves to pos, flips and shows its prize; once every card of the collect shows, the page can continue.
	public void ShowPrizeModular(PinataCard card, Vector3 pos)
	{
		if(cards.Count == 0) Master.caller.Listen("missionFinished0", ClearCards);
		cards.Add(card.gameObject);
		cardsMoving++;
		var tr = card.transform;
		tr.DOLocalMove(tr.localPosition + pos - tr.position, .3f).SetEase(Ease.OutQuad).OnComplete(() => {
			int prize = Draw();
			tr.FindChild("front/prize").GetComponent<tk2dTextMesh>().text = PrizeName(prize);
			FPI.inst.CardFlip2(card, true);
			Grant(prize, tr.position);
			SaveObject.Save();
			if(--cardsMoving == 0) PuppetMaster.WaitToDo(CanContinue, 20);
		});
	}

	static void CanContinue()
	{
		var p = SaveObject.Get<Progress>();
		UI.Get<MissionPageForDebrief>(p.reachedBag || p.ngp > 0 ? "sc_missionsInDebrief" : "sc_missionsInDebrief1").CanContinue();
	}

	void ClearCards()
	{
		Master.caller.CancelListen("missionFinished0", ClearCards);
		for(int i = cards.Count; i-->0;) if(cards[i]) UnityEngine.Object.Destroy(cards[i].transform.parent.gameObject);
		cards.Clear();
	}

	// Gold, a key or one of the four consumables, a third of the time each.
	static int Draw()
	{
		int kind = UnityEngine.Random.Range(0, 3);
		return kind < 2 ? kind : UnityEngine.Random.Range(2, 6);
	}

	string PrizeName(int prize) => prizeNames[prize] + " +" + (prize == 0 ? gold : 1);

	tk2dTextMesh PrizeText(int i) => UI.GetPage("sc_pinata").transform.FindChild("prize" + i).GetComponent<tk2dTextMesh>();

	void Grant(int prize, Vector3 pos)
	{
		var p = SaveObject.Get<Progress>();
		if(prize == 0){
			var k = SaveObject.Get<KongStats>();
			p.golds += gold;
			k.earn2 += gold;
			k.earn += gold;
			FPI.CheckEarn();
		} else if(prize == 1){
			p.numKeys++;
			FPI.inst.SpawnKey(pos);
		} else {
			if(prize == 2) p.chiliBomb++;
			else if(prize == 3) p.fuelFajita++;
			else if(prize == 4) p.paparazziPepper++;
			else p.willDoubleMoney++;
			FPI.UpdateConsumableDisplay();
		}
	}
}

using System;
using UnityEngine;

public class Loto
{
	public Loto() => throw null;
	public static bool isSuper;
	public static bool pinataShown;
	public static void BeginTwiceMoneyForRealReal() => throw null;
	public Action finishPinataCallback;
	public void BeginPinata(bool isSuper) => throw null;
	public void HitPinata() => throw null;
	public void FinishFinishPinata() => throw null;
	public void ShowPrizeModular(PinataCard card, Vector3 pos) => throw null;
}

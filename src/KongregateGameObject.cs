using System;
using System.Collections.Generic;
using UnityEngine;

public class KongregateGameObject : UnityEngine.MonoBehaviour
{
	public static bool focused;
	public static Action nextFocusCallback;
	public static KongregateGameObject instance;
	public static bool IAPInitialized;
	public static bool adsAvailable;
	public static void AddEvent(string eventName, Dictionary<string, object> fields) => throw null;
	public Dictionary<string, string> prices;
	public void OnUserChanged(bool b) => throw null;
	public void GetGameInventoryMobile() => throw null;
	public void InitiatePurchasing() => throw null;
	public void ShowAd(int kind) => throw null;
	public bool CheckIfVideoAvailable() => throw null;
	public void BuySomething(string productId) => throw null;
	public void SetStoreAnalytics(string context, string kind) => throw null;
	public void RestorePurchases() => throw null;
}

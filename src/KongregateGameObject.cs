// Stand-in for the Kongregate ad and in-app purchase service: no ad is ever available, billing answers unpaid, analytics are printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class KongregateGameObject : UnityEngine.MonoBehaviour
{
	public static bool focused = true;
	public static Action nextFocusCallback;
	static KongregateGameObject inst;
	public static KongregateGameObject instance {
		get {
			// Made lazily on first access as a new GameObject, and made again if that object has
			// been destroyed.
			if (!inst) {
				inst = new GameObject("KongregateGameObject").AddComponent<KongregateGameObject>();
			}
			return inst;
		}
	}
	public static bool IAPInitialized;
	public static bool adsAvailable;
	/// <summary>
	/// Logs one line with the event name and each field as key=value, such as "Analytics event
	/// launch: n=3".
	/// </summary>
	public static void AddEvent(string eventName, Dictionary<string, object> fields)
	{
		var s = "Analytics event " + eventName + ":";
		foreach (var f in fields) {
			s += " " + f.Key + "=" + f.Value;
		}
		Debug.Log(s);
	}
	public Dictionary<string, string> prices = new Dictionary<string, string>();
	public void OnUserChanged(bool b) { }
	public void GetGameInventoryMobile() { }
	public void InitiatePurchasing()
	{
		// Marks purchasing as ready without any further setup.
		IAPInitialized = true;
	}
	public void ShowAd(int kind)
	{
		// An ad request answers at once through FPI's unavailable callback, if one is set; the
		// success and failure callbacks are not run.
		FPI.inst.afterAdUnavailable?.Invoke();
	}
	public bool CheckIfVideoAvailable()
	{
		// Always false, so callers never see a video ready.
		return false;
	}
	public void BuySomething(string productId)
	{
		Debug.Log("Purchase of " + productId + ": not paid, nothing granted");
	}
	public void SetStoreAnalytics(string context, string kind)
	{
		Debug.Log("Store analytics: " + context + ", " + kind);
	}
	public void RestorePurchases()
	{
		Debug.Log("Restore purchases: nothing to restore");
	}
}

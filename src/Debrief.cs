using UnityEngine;

public class Debrief : MonoBehaviour
{
	public static Debrief inst;
	public bool InDebrief;

	void Awake()
	{
		inst = this;
	}

	// The run's results count for a while; a tap fast-forwards them.
	public void OnShowDebrief()
	{
		InDebrief = true;
		PuppetMaster.WaitToDo(FinishDebrief, 120, "debriefCount");
	}

	public void FinishDebrief()
	{
		PuppetMaster.CancelWaitToDo("debriefCount");
		InDebrief = false;
	}

	// Each special event of the run gets its screen (each leads back here), then the mission debrief page.
	public void DecideNextDebriefScreen()
	{
		if (GameMaster.playerStats.specialEvents.Remove(SpecialEvent.Ad))
		{
			FPI.inst.ShowPinataAsk();
			return;
		}
		var p = SaveObject.Get<Progress>();
		UI.GetPage(p.ngp > 0 ? "sc_debrief2" : "sc_debrief").Hide();
		UI.GetPage(p.reachedBag || p.ngp > 0 ? "sc_missionsInDebrief" : "sc_missionsInDebrief1").Show();
	}

	public void ShowAdFromGummy()
	{
		var fpi = FPI.inst;
		fpi.afterAdCallback0 = () => fpi.ShowPinata2();
		fpi.afterAdCallbackFailed0 = fpi.AdFailed;
		fpi.afterAdUnavailable = () => fpi.NoPinata(null);
		fpi.loto.finishPinataCallback = DecideNextDebriefScreen;
		fpi.ShowAd();
	}
}

using UnityEngine;

// The pinata offer (pop_getPinata): opens the pinata, bought (a pending pinata is used) or after an ad.
public class PinataPage : MonoBehaviour
{
	public static bool isSuper;

	public void ShowPinataDirect()
	{
		var k = SaveObject.Get<KongStats>();
		if(isSuper && (int)k.nSP > 0) k.nSP--;
		else if((int)k.nP > 0) k.nP--;
		else if((int)k.nSP > 0) k.nSP--;
		OpenPinata();
	}

	public void continueAfterAd() => OpenPinata();

	void OpenPinata()
	{
		UI.GetPage("pop_getPinata").Hide();
		FPI.inst.loto.BeginPinata(isSuper);
	}

	// The next pending pinata opens.
	public void FinishedPinata()
	{
		var k = SaveObject.Get<KongStats>();
		if((int)k.nP > 0 || (int)k.nSP > 0) FPI.inst.BeginPinataBought((int)k.nP <= 0);
	}
}

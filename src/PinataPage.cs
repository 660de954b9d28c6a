using UnityEngine;

public class PinataPage : MonoBehaviour
{
	public static bool isSuper;
	public void ShowPinataDirect() => throw null;
	public void FinishedPinata() => throw null;
	public void continueAfterAd() => throw null;
}

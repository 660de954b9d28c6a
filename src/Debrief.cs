using UnityEngine;

public class Debrief : MonoBehaviour
{
	public static Debrief inst;
	public bool InDebrief;
	public void FinishDebrief() => throw null;
	public void OnShowDebrief() => throw null;
	public void DecideNextDebriefScreen() => throw null;
	public void ShowAdFromGummy() => throw null;
}

using UnityEngine;

public class CandyBar : MonoBehaviour
{
	public void UpdateGauge(int candiesTotal, int assignedCandies, long candyDust, bool b = false) => throw null;
}

using DG.Tweening;
using UnityEngine;

// Candy gauge: the free candies, and the dust towards the next candy (its text and the gauge's width).
public class CandyBar : MonoBehaviour
{
	Tweener twe;

	public void UpdateGauge(int candiesTotal, int assignedCandies, long candyDust, bool instant = false)
	{
		transform.FindChild("candies").GetComponent<tk2dTextMesh>().text = (candiesTotal - assignedCandies).ToString();
		transform.FindChild("dust").GetComponent<tk2dTextMesh>().text = candyDust + " / " + ShopStats.dustNeeded;
		Transform gauge = transform.FindChild("gauge");
		float fill = Mathf.Min(1, (float)candyDust / Mathf.Max(1, ShopStats.dustNeeded));
		if(twe != null) twe.Kill();
		twe = DOTween.To(() => gauge.localScale.x, x => gauge.localScale = new Vector3(x, 1, 1), fill, instant ? 0 : .2f)
			.OnComplete(() => Master.caller.Call("finishUpdateDustGauge"));
	}
}

using System;
using DG.Tweening;
using UnityEngine;

// A candy flying to its target; act runs on arrival.
public class CurrencyCandy : MonoBehaviour
{
	public Transform target;
	public Action act;

	public void init2()
	{
		Vector3 start = transform.position;
		float t = 0;
		DOTween.To(() => t, x => { t = x; transform.position = start + (target.position - start) * x; }, 1, .4f)
			.SetEase(Ease.InQuad).OnComplete(() => {
				if(act != null) act();
				Destroy(gameObject);
			});
	}
}

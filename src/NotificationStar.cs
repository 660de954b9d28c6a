using System;
using DG.Tweening;
using UnityEngine;

// A reward star flying to a point of the mission page, then calling back.
public class NotificationStar : MonoBehaviour
{
	public void gotoTarget(Action onArrive, Vector3 target)
	{
		Vector3 start = transform.position;
		float t = 0;
		DOTween.To(() => t, x => { t = x; transform.position = start + (target - start) * x; }, 1, .4f)
			.SetEase(Ease.InQuad).OnComplete(() => {
				Destroy(gameObject);
				onArrive();
			});
	}
}

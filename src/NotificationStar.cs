using System;
using UnityEngine;

public class NotificationStar
{
	public void gotoTarget(Action onArrive, Vector3 target) => throw null;
}

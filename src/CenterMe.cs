/*
 * After GetRends records the children, each LateUpdate moves this object along x to the negated
 * mean local x of those children still active themselves; children added later are ignored until
 * GetRends runs again.
 */
using System.Collections.Generic;
using UnityEngine;

// Keeps the active children it collected centred on its parent's origin (horizontally).
public class CenterMe : MonoBehaviour
{
	List<Transform> rends;

	public void GetRends()
	{
		rends = new List<Transform>();
		foreach(Transform child in transform) rends.Add(child);
	}

	void LateUpdate()
	{
		if(rends == null) return;
		float sum = 0;
		int n = 0;
		for(int i = rends.Count; i-->0;){
			if(rends[i] == null || !rends[i].gameObject.activeSelf) continue;
			sum += rends[i].localPosition.x;
			n++;
		}
		if(n == 0) return;
		Vector3 p = transform.localPosition;
		// Active children at x 2 and 6 give x = -4; y and z are kept.
		transform.localPosition = new Vector3(-sum / n, p.y, p.z);
	}
}

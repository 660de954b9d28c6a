/*
 * Sets the mission's picture on full updates, using the "_bg" variant when empty is set, and logs
 * a warning if the sprite can't be set.
 */
using UnityEngine;

public class MissionDisplayPicture : MissionDisplayPart2 {
	tk2dBaseSprite spr;
	public bool empty;

	void Awake () {
		spr = GetComponent<tk2dBaseSprite>();
	}

	public override void update (Mission2 mission2, bool updateProgress)	{
		if(updateProgress){
			return;
		}
		// Awake is called by hand when update arrives before the sprite was fetched.
		if(spr == null){
			Awake();
		}
		try {
			spr.SetSprite(mission2.picture + (empty ? "_bg" : string.Empty));
		} catch {
			Debug.LogWarning(mission2.picture + " sprite definition not found");
		}
	}
}

/*
 * Plays a quick white fade on progress updates and hides on full ones. Whether a progress update
 * flashes depends on the mission type.
 */
using UnityEngine;
using DG.Tweening;


public class MissionDisplayFlash : MissionDisplayPart2 {
	
	tk2dSprite spr;
	Tweener twe;

	void Awake () {
		spr = GetComponent<tk2dSprite>();
		if (tk2dSystem.CurrentPlatform == "2x")
			spr.scale *= 2;
	}
	

	float lastUpdate;

	float lastProgress;
	public override void update (Mission2 mission2, bool updateProgress)	{
		if(!updateProgress){
			gameObject.SetActive(false);
			return;
		}
		bool flash = mission2.progress > 0;

		// aftermath flashes when progress rose since the stored value, and distance when it fell.
		// onUpdate flashes at most once per unit of Times.now: with the last flash at 10, now 10.5
		// does not flash but 11.2 does. timed flashes only once failed, curSpd never, and other
		// types whenever progress is above zero.
		if(flash && mission2.type == "aftermath"){
			flash = lastProgress < mission2.progress;
			lastProgress = mission2.progress;
		} else if(flash && mission2.type == "distance"){
			flash = lastProgress > mission2.progress;
			lastProgress = mission2.progress;
		} else if(flash && mission2.type == "onUpdate"){
			var now = SaveObject.Get<Times>().now;
			flash = now - lastUpdate > 1;
			if(flash) lastUpdate = now;
		} else if(flash && mission2.type == "timed"){
			flash = mission2.failed;
		} else if(flash && mission2.type == "curSpd"){
			flash = false;
		}

		if(flash){
			gameObject.SetActive(true);
			spr.color = new Color(1, 1, 1, 1);
			// Killing the running fade lets rapid updates restart it from full opacity.
			if(twe != null){
				twe.Kill();
			}
			twe = DOTweenExtensions.DOSpriteColor(spr, new Color(1,1,1,0), 0.25f).OnComplete(() => {
				CompleteFlash();
			});
		}
	}

	void CompleteFlash(){
		gameObject.SetActive(false);
		twe = null;
	}
}

/*
 * Pops up a number showing what remains of a mission on progress updates, then fades it out. It
 * hides on full updates and once the mission is accomplished.
 */
using UnityEngine;
using DG.Tweening;


public class MissionPopLeft : MissionDisplayPart2 {
	tk2dTextMesh text;
	Tweener twe;
	Color initialColor;

	void Awake () {
		text = GetComponent<tk2dTextMesh>();
		initialColor = text.color;
	}

	float lastProgress;
	public override void update (Mission2 mission2, bool updateProgress)	{
		if(!updateProgress){
			gameObject.SetActive(false);
			return;
		}
		if(mission2.data.state == Mission2State.accomplished){
			gameObject.SetActive(false);
			return;
		}

		bool pop = mission2.progress > 0;
		// aftermath pops only when progress rose. timed always pops. onUpdate pops above 1%
		// progress while active, whether or not progress is positive. Other types pop when
		// progress is above zero.
		if(pop && mission2.type == "aftermath"){
			pop = lastProgress < mission2.progress;
			lastProgress = mission2.progress;
		} else if(mission2.type == "timed"){
			pop = true;
		} else if(mission2.type == "onUpdate"){
			pop = mission2.progressPercent > 0.01f && mission2.active;
		}

		if(pop){
			// Remaining amounts round up, so 3.2 shows 4. Timed missions show currentTime
			// truncated instead, and only values from 1 to 99 are shown.
			int amount = Mathf.CeilToInt(mission2.amountLeft);
			if(mission2.type == "timed"){
				amount = (int)((TimedMission2)mission2).currentTime;
			}
		
			if(amount < 100 && amount > 0){
				gameObject.SetActive(true);
				text.color = initialColor;
				text.text = amount.ToString();
				if(twe != null){
					twe.Kill();
				}
				// The fade starts after a delay of 1 and lasts 0.35 before the object hides.
				twe = DOTweenExtensions.DOSpriteColor(text, new Color(initialColor.r, initialColor.g, initialColor.b, 0), 0.35f).SetDelay(1).OnComplete(() => {
					CompleteFlash();
				});
			}
		}
	}

	



	void CompleteFlash(){
		gameObject.SetActive(false);
		twe = null;
	}
}

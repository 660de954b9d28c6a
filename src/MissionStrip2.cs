/*
 * Shows one mission slot, chosen by the serialized slot index, and plays its collection sequence.
 * OnEnable binds to MissionPicker2's slot object and listens there for progress updates and
 * collection. The sequence is chained through messages: OnCollect spawns candies,
 * "finishUpdateDustGauge" leads to OnCandiesDistributed and then OnCollect2's card flips.
 * "missionFinished0" then flips the strip away, and finally "missionFinished" is broadcast. Strips
 * with no mission hide and wait for "refreshMissions" to run Resurrect.
 */
using DG.Tweening;
using UnityEngine;
using System;

public class MissionStrip2 : MonoBehaviour
{
	[SerializeField] int slot; 
	MissionSlot2 missionSlot; 
	
	MissionDisplayPart2[] allMyParts; 
	
	Vector3 startPos; 
	Transform highlight; 
	Tweener twe, twe1; 
	Color startColor, startColorText; 
	Renderer[] rends;
	CenterMe cen;
	GameObject content;
	void Awake(){
		allMyParts = GetComponentsInChildren<MissionDisplayPart2>(); 
		highlight = transform.FindChild("content/Highlight"); 
		startPos = transform.localPosition; 
		// This listener lasts the whole life of the object and is released in OnDestroy.
		Master.caller.Listen("ShowMissionStrips", OnShow); 
		Transform par = transform.parent; 
		transform.parent = null; 
		startColor = transform.FindChild("bg/bg1").GetComponentInChildren<tk2dSlicedSprite>().color; 
		startColorText = transform.FindChild("content/description").GetComponentInChildren<tk2dTextMesh>().color; 
		content = transform.FindChild("content").gameObject; 
		transform.parent = par; 
		rends = transform.FindChild("content/highlight").GetComponentsInChildren<Renderer>(); 
	}
	
	/// <summary>
	/// Runs only for an active strip whose slot mission is accomplished. Delays are slot*10, so
	/// slots 0, 1 and 2 celebrate at 0, 10 and 20 ticks, one after another.
	/// </summary>
	void OnShowCompletedStage1(){
		if(!gameObject.activeInHierarchy)return; 
		if(missionSlot.mission == null || missionSlot.mission.state != Mission2State.accomplished)return; 
		cen = GetComponentInParent<CenterMe>();
		if(cen != null){
			cen.enabled = false;
		}
		
		PuppetMaster.WaitToDo(() => {
			
			for(int i = rends.Length; i-->0;){
				rends[i].enabled = true;
			}
			
			AudioController.Play("BB3_SFX_Card_Flip_Celebration_03");
			transform.DOScale(1.1f, 0.02f).OnComplete(delegate {
				transform.DOScale(1.0f, 0.15f);
			});
			transform.FindChild("content/description").GetComponentInChildren<tk2dTextMesh>().color = new Color(94 / 255f, 94 / 255f, 73 / 255f, 1); 
			transform.FindChild("content/highlight").GetComponent<ColorUnifier>().color = new Color(1, 1, 1, 0); 

			transform.FindChild("content/highlight").GetComponent<ColorUnifier>().DOColor(Color.white, .15f).OnComplete(delegate {
				transform.FindChild("content/highlight").GetComponent<ColorUnifier>().DOColor(new Color(1, 1, 1, 0), .3f).SetDelay(.05f);
			});
			Color c = startColor; 
			c.a = 1; 
			transform.FindChild("bg").GetComponent<ColorUnifier>().DOColor(c, .15f);
		}, slot*10);
	}
	/// <summary>
	/// When no slot has a mission, the strip hides itself. It keeps one Resurrect listener;
	/// cancelling first prevents a duplicate.
	/// </summary>
	void OnShow(){
		transform.rotation = new Quaternion(); 
		if(MissionPicker2.hasMission){
			gameObject.SetActive(true); 
		}else{
			Master.caller.CancelListen("refreshMissions", Resurrect); 
			Master.caller.Listen("refreshMissions", Resurrect); 
			gameObject.SetActive(false); 
		}
		transform.parent.rotation = new Quaternion(); 
	}
	
	void OnCollect(){
		if(!gameObject.activeInHierarchy)return; 
		// Waits 15 ticks, then listens for the next steps. A strip without a
		// "content/rewardCandies" child skips the candies and goes straight to the next stage.
		PuppetMaster.WaitToDo(() => {
			if(cen != null){
				cen.enabled = true;
			}
			Master.caller.Listen("refreshMissions", OnRefreshMissions); 
			Master.caller.Listen("finishUpdateDustGauge", OnCandiesDistributed); 
			Loto.isSuper = false; 
			int numCandies = (int) missionSlot.mission.GetCustomData("numTokens"); 
			if(transform.FindChild("content/rewardCandies") == null){
				OnCandiesDistributed();
				GetComponentInParent<MissionPageForDebrief>().somethingMoved = true;
				return; 
			}
			GetComponentInParent<MissionPageForDebrief>().somethingMoved = true;
			// The delay is read after the post-decrement, so 3 tokens schedule candies at 8, 4 and
			// 0 ticks.
			while(numCandies-->0){
				PuppetMaster.WaitToDo(() => {
					
					GetComponentInChildren<MissionCandies>().decrease(); 

					GameObject candy = Puppet.instantiate("MainCharEffects/currencyCandyDust"); 
					candy.GetComponent<CurrencyCandy>().target = UI.Get("candyIconInMissions", true).transform; 
					candy.transform.position = transform.FindChild("content/rewardCandies/card").transform.position 
					    + new Vector3(0, 0, -100); 
					candy.GetComponent<CurrencyCandy>().init2(); 
					// Kills the previous punch tween before resetting the scale to 1.5, so each
					// candy restarts the bounce.
					if(twe1 != null){
						twe1.Kill(false); 
					}
					transform.FindChild("content/rewardCandies/card").transform.parent.localScale 
					    = new Vector3(1.5f, 1.5f, 1); 
					twe1 = transform.FindChild("content/rewardCandies/card").transform.parent.DOScale(1, 0.15f); 
					candy.GetComponent<CurrencyCandy>().act = () => {
						FPI.AddDustInMissionPage(); 
					}; 
				}, numCandies*4); 
			}
		}, 15); 
	
	}
	void OnCandiesDistributed(){
		// Cancels itself so the rest of the sequence runs once per collection.
		Master.caller.CancelListen("finishUpdateDustGauge", OnCandiesDistributed); 
		PuppetMaster.WaitToDo(OnCollect2, 10); 
	}
	
	
	void OnCollect2(){
		
		Master.caller.Listen("missionFinished0", OnCollectFinish); 
		int total = missionSlot.mission.tier; 
		
		// Only tiers above 4 set Loto.isSuper.
		if(total > 4){
			Loto.isSuper = true; 
		}
		int card = total + 1; 
		if(SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
		{
			PuppetMaster.WaitToDo(() =>
			                      {
				UI.GetPage("ShadeForCards").Show(false, false); 
			}, 20);
		}
		else
		{
			PuppetMaster.WaitToDo(() =>
			                      {
				UI.GetPage("ShadeForCards1").Show(false, false); 
			}, 20);
		}

		// Input is blocked for 60 ticks while the cards flip.
		UIControl.canControl = false; 
		PuppetMaster.WaitToDo(() =>
		                      {
			UIControl.canControl = true; 
		}, 60);
		// This loop runs total times, with number going from total down to 1. For total 3, flips 3, 2
		// and 1 are scheduled at 15, 10 and 5 ticks.
		while(card-->1){
			// The lambdas capture variables, not values, so each flip needs its own copy of card.
			int number = card; 

			PuppetMaster.WaitToDo(() => {
				AudioController.Play("BB3_SFX_Card_Flips"); 
				FPI.inst.OpenCard(transform.FindChild("content/reward/card").position, number, total);
				GetComponentInChildren<MissionTier>().decrease(); 
			}, card * 5); 
		}
		
	}
	
	void OnCollectFinish(){
		// Runs once, then flips the strip edge-on about X before broadcasting the end.
		Master.caller.CancelListen("missionFinished0", OnCollectFinish); 
		transform.DORotate(new Vector3(90, 0, 0), .2f).OnComplete(delegate {
			OnCollectFinishFinish(); 
		}).SetDelay(.2f); 
	}
	
	void OnCollectFinishFinish(){
		Master.caller.Call("missionFinished"); 
		if(SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
		{
			UI.GetPage("ShadeForCards").Hide(false, false); 
		}
		else
		{
			UI.GetPage("ShadeForCards1").Hide(false, false); 
		}
	}
	
	void OnRefreshMissions(){
		Master.caller.CancelListen("refreshMissions", OnRefreshMissions); 
		// Runs OnEnable again, so the strip binds to the slot object MissionPicker2 now holds.
		OnEnable(); 
		if(MissionPicker2.hasMission){
			transform.DORotate(Vector3.zero, .2f); 
		}
	}
	
	/// <summary>
	/// OnEnable is also called directly, so every listener is cancelled before it is added, which
	/// keeps handlers from doubling.
	/// </summary>
	void OnEnable(){
		transform.FindChild("bg").GetComponent<ColorUnifier>().color = startColor; 
		transform.FindChild("content/description").GetComponentInChildren<tk2dTextMesh>().color = startColorText; 
		Master.caller.CancelListen("ShowCompletedMissions", OnShowCompletedStage1); 
		Master.caller.CancelListen("refreshMissions", Resurrect); 
		missionSlot = MissionPicker2.GetSlot(slot); 
		
		missionSlot.caller.CancelListen("UpdateProgress", UpdateInfo); 
		missionSlot.caller.CancelListen("Collected", OnCollect); 
		missionSlot.caller.Listen("UpdateProgress", UpdateInfo); 
		missionSlot.caller.Listen("Collected", OnCollect); 
		Master.caller.Listen("ShowCompletedMissions", OnShowCompletedStage1); 
		
		// With an empty slot, the content is hidden, Resurrect is registered, and OnDisable drops
		// the listeners just added.
		if(missionSlot.mission == null){
			Master.caller.Listen("refreshMissions", Resurrect); 
			content.SetActive(false); 
			OnDisable(); 
			return; 
		}
		content.SetActive(true); 
	
		UpdateInfo(); 
		// Highlight renderers stay off until the celebration turns them on.
		for(int i = rends.Length; i-->0;){
			rends[i].enabled = false;
		}
	}
	
	/// <summary>
	/// Acts only once the slot has a mission and the parent is active. If the page had missions, it
	/// flips away first; otherwise it snaps edge-on. Both paths rebind, and OnRefreshMissions
	/// rotates the strip back.
	/// </summary>
	void Resurrect(){		
		if(missionSlot.mission != null && transform.parent.gameObject.activeInHierarchy){
			gameObject.SetActive(true); 
			transform.parent.DORotate(new Vector3(0, 0, 0), .2f); 
			Master.caller.CancelListen("refreshMissions", Resurrect); 
			GetComponentInParent<MissionPageForDebrief>().somethingMoved = true;
			if(GetComponentInParent<MissionPageForDebrief>().hadMissions){
				transform.DORotate(new Vector3(90, 0, 0), .2f).OnComplete(delegate {
					OnEnable(); 
					OnRefreshMissions(); 
					FPI.inst.RegisterToCenter2(transform);
				}); 
			}else{
				transform.localRotation = Quaternion.Euler(new Vector3(90, 0, 0)); 
				OnEnable(); 
				OnRefreshMissions(); 
				FPI.inst.RegisterToCenter2(transform);
			}

		}
	}
	
	void OnDisable(){
		Master.caller.CancelListen("ShowCompletedMissions", OnShowCompletedStage1); 
		missionSlot.caller.CancelListen("UpdateProgress", UpdateInfo); 
		missionSlot.caller.CancelListen("Collected", OnCollect); 
	}
	
	
	public void UpdateInfo(){
		for(int i = allMyParts.Length; i -->0;){
			// An exception from one part is swallowed so the remaining parts still update.
			try{
			allMyParts[i].update(missionSlot.mission); 
			}catch{}
		}
	}
	
	
	void OnDestroy(){
		Master.caller.CancelListen("ShowMissionStrips", OnShow); 
		Master.caller.CancelListen("ShowCompletedMissions", OnShowCompletedStage1); 
		Master.caller.CancelListen("refreshMissions", Resurrect); 
	}


}

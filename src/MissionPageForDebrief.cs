/*
 * Collects accomplished missions on the debrief page one slot at a time, then refills the lineup
 * and reveals a continue button. VerifyIfMissionsCompleted walks the slots from index 0. Each
 * accomplished mission goes to CollectMission, and the walk pauses until the "missionFinished"
 * broadcast resumes it. After the last slot, RefillMissions runs and the continue button appears
 * after a delay. Continue runs whatever continueAction holds: ContinueAfterReward while
 * collecting, HideMe afterward. reachedBag or a positive ngp picks "missionContinue" over
 * "missionContinue1".
 */
using UnityEngine;
using System;
using I2.Loc;
using DG.Tweening;


public class MissionPageForDebrief : MonoBehaviour {

	int missionToVerify;
	System.Action continueAction;

	public bool hadMissions;
	public bool somethingMoved;

	void Awake () {
		Master.caller.Listen("missionFinished", OnMissionFinished);
	}

	void OnMissionFinished () {
		// Broadcasts that arrive while the page is hidden are ignored, so an inactive page does
		// not advance its walk.
		if (!gameObject.activeInHierarchy) {
			return;
		}
		VerifyNextMission();
	}

	public void VerifyIfMissionsCompleted () {
		continueAction = ContinueAfterReward;
		// Starting at -1 lets the first increment in VerifyNextMission land on slot 0.
		missionToVerify = -1;
		VerifyNextMission();
	}

	private void ContinueAfterReward () {

		Master.caller.Call ("rewardReceived");
		Master.caller.Call("missionFinished0");
		if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp> 0) {
			UI.Get ("missionContinue", true).gameObject.SetActive(false);
		} else {
			UI.Get ("missionContinue1", true).gameObject.SetActive(false);
		}

		
		
	}

	private void VerifyNextMission () {
		missionToVerify++;
		if (missionToVerify >= MissionPicker2.numberOfMissions) {
			AllMissionsVerified();
		} else {
			var m = MissionPicker2.GetSlot(missionToVerify).mission;
			// Empty or unfinished slots are skipped by recursion. With three slots where only slot
			// 1 is done, slot 0 is skipped and slot 1 collected. The next "missionFinished" then
			// moves through slot 2 to AllMissionsVerified.
			if (m != null && m.data.state == Mission2State.accomplished) {
				MissionPicker2.CollectMission(m);
			} else {
				VerifyNextMission();
			}
		}
	}

	void AllMissionsVerified(){

		RefillMissions();
		continueAction = HideMe;
			// The button waits 60 when somethingMoved was set and 10 otherwise, and the flag is
			// reset for the next pass.
			if (somethingMoved) {
				somethingMoved = false;
				PuppetMaster.WaitToDo(() => {
					CanContinue();
				}, 60);
			} else {
				PuppetMaster.WaitToDo(() => {
					CanContinue();
				}, 10);
			}

	}


	void HideMe(){
		FPI.inst.HideMe(GetComponent<UIItem>());
		if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp> 0) {
			UI.Get ("missionContinue", true).gameObject.SetActive(false);
		} else {
			UI.Get ("missionContinue1", true).gameObject.SetActive(false);
		}
	}

	public void CanContinue () {
		if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0) {
			UI.Get ("missionContinue", true).gameObject.SetActive(true);
		} else {
			UI.Get ("missionContinue1", true).gameObject.SetActive(true);
		}
	}

	void OnShow(){
		if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0) {
			UI.Get ("missionContinue", true).gameObject.SetActive(false);
		} else {
			UI.Get ("missionContinue1", true).gameObject.SetActive(false);
		}

		// The empty-lineup text uses desc3 before lastStep 5, desc2 until reachedBag, and desc
		// after that.
		if (SaveObject.Get<Progress>().lastStep < 5) {
			UI.Get<Localize>("descriptionForNoMission").SetTerm("missions waiting on missions desc3");
			UI.Get<Localize>("descriptionForNoMission2").SetTerm("missions waiting on missions desc3");
		} else if (!SaveObject.Get<Progress>().reachedBag) {
			UI.Get<Localize>("descriptionForNoMission").SetTerm("missions waiting on missions desc2");
			UI.Get<Localize>("descriptionForNoMission2").SetTerm("missions waiting on missions desc2");
		} else {
			UI.Get<Localize>("descriptionForNoMission").SetTerm("missions waiting on missions desc");
			UI.Get<Localize>("descriptionForNoMission2").SetTerm("missions waiting on missions desc");
		}
	}

	private void RefillMissions () {
		// hadMissions records the state before the lineup is refilled.
		hadMissions = MissionPicker2.hasMission;
		MissionPicker2.FillMissionLineup();

		// After 25, the lineup is filled again if FPI asks for it and a refresh is broadcast. The
		// strips are folded away if there is still no mission.
		PuppetMaster.WaitToDo(() => {
			if(FPI.inst.willUpdateMissions){
				MissionPicker2.FillMissionLineup();
			}

			Master.caller.Call("refreshMissions");
			if (!MissionPicker2.hasMission) {
				HideAll();
			}
		}, 25);

		// The queue-display delay is read from hasMission right after the first fill: 5 with a
		// mission, 35 without.
		PuppetMaster.WaitToDo( () => {
			FPI.inst.UpdateMissionQueueShown(false, false);
		}, MissionPicker2.hasMission ? 5 : 35
		);
	}


	void HideAll(){
		var arr = GetComponentsInChildren<MissionStrip2>();
		for (int i = arr.Length; i-- > 0;) {
			var str = arr[i];
			// Each strip rotates 90° on X over 0.2 and is then deactivated. str is a per-iteration
			// local, so each callback hides its own strip.
			str.transform.DORotate(new Vector3(90, 0, 0), 0.2f).OnComplete(()=>{
				str.gameObject.SetActive(false);
			});
		}
	}

	void OnDestroy () {
		Master.caller.CancelListen("missionFinished",OnMissionFinished);
	}

	internal void Continue () {
		// Requires VerifyIfMissionsCompleted to have set continueAction first.
		continueAction();
	}
}

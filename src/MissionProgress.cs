/*
 * Writes the mission's progress against its goal, such as "3 / 10". It skips progress-only updates
 * unless isProgressDisplay is set.
 */
using UnityEngine;

public class MissionProgress : MissionDisplayPart2 {
	tk2dTextMesh txt;

	void Awake () {
		txt = GetComponent<tk2dTextMesh>();
	}

	public override void update (Mission2 mission2, bool updateProgress)	{
		if(updateProgress && !isProgressDisplay){
			return;
		}
		if(txt == null) Awake();
		txt.text = mission2.data.progress + " / " + mission2.goal;
	}
}

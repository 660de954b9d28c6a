/*
 * Shows its object only while the mission's state is accomplished, on full and progress updates
 * alike.
 */
using UnityEngine;

public class MissionAccomplished : MissionDisplayPart2 {
	public override void update (Mission2 mission2, bool updateProgress)
	{
		gameObject.SetActive(mission2.state == Mission2State.accomplished);
	}
}

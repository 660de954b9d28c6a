/*
 * Shows the mission's "numTokens" count as text. decrease counts it down locally and hides the
 * renderer once it reaches zero.
 */
using UnityEngine;

public class MissionCandies : MissionDisplayPart2 {
	int number;
	tk2dTextMesh txt;

	void Awake () {
		txt = GetComponent<tk2dTextMesh>();
	}

	public override void update (Mission2 mission2, bool updateProgress)	{
		// Progress-only updates are ignored unless this part is flagged isProgressDisplay.
		if(updateProgress && !isProgressDisplay){
			return;
		}
		GetComponent<Renderer>().enabled = true;
		txt.text = mission2.GetCustomData("numTokens").ToString();
		number = (int)mission2.GetCustomData("numTokens");
	}

	public void decrease(){
		number--;
		txt.text = number.ToString();

		if(number <= 0){
			GetComponent<Renderer>().enabled = false;
		}
	}
}

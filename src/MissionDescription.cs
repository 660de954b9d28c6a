/*
 * Labels a mission by its id. The Localize component gets the id as its term, and when SetTerm
 * returns false or no Localize exists, the lowercased id is shown directly.
 */
using UnityEngine;


public class MissionDescription : MissionDisplayPart2 {


	tk2dTextMesh txt;
	I2.Loc.Localize loco;

	void Awake () {
		txt = GetComponent<tk2dTextMesh>();
		loco = GetComponent<I2.Loc.Localize>();
	}

	public override void update (Mission2 mission2, bool updateProgress)	{
		if(updateProgress && !isProgressDisplay){
			return;
		}
		if(loco){
			if(!loco.SetTerm(mission2.id, null)){
				txt.text = mission2.id.ToLower();
			}
		} else {
			txt.text = mission2.id.ToLower();
		}
	}
}

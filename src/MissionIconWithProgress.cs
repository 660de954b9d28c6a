/*
 * Fills a clipped icon from the bottom in proportion to progressPercent, over a background set to
 * the picture's "_bg" sprite on the first child. A value of 0.4 keeps the lower 40% visible.
 */
using UnityEngine;

public class MissionIconWithProgress : MissionDisplayPart2 {
	private tk2dClippedSprite icon;
	private tk2dSprite bg;

	void Awake () {
		icon = GetComponent<tk2dClippedSprite>();
		bg = transform.GetChild(0).GetComponent<tk2dSprite>();
	}
	
	public override void update (Mission2 mission2, bool updateProgress)	{
		if(icon == null) Awake();
		icon.clipTopRight = new Vector2(1, mission2.progressPercent);
		icon.SetSprite(mission2.picture);
		bg.SetSprite(mission2.picture + "_bg");
	}
}

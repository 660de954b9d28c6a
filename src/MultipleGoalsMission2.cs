/*
 * Adds extra goals to a mission: completion needs the base progress to reach its goal and each
 * added trigger's progress to reach its own. SetGoal, chained after construction, stores a
 * trigger, its goal and three delegates built once. Activate and Deactivate subscribe and
 * unsubscribe those same delegate instances on MissionMaster2.caller, for the bare, "ISUFFIX" and
 * "SSUFFIX" trigger names. Per-trigger progress is kept through the base indexer.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MultipleGoalsMission2 : Mission2 {
	
	/// <summary>
	/// Parallel lists: the same index refers to the same trigger in each.
	/// </summary>
	List<Action> incrementOnes = new List<Action>(); 
	List<Action<float>> increments = new List<Action<float>>(); 
	List<Action<float>> sets = new List<Action<float>>(); 
	List<string> triggers = new List<string>(); 
	List<float> goals = new List<float>(); 
	
	public MultipleGoalsMission2(string id, string trigger, float goal = 1, int level = 1, string group = "", int tier = 1) : base(id, trigger, goal, level, group, tier){
		this.type = "multipleGoals"; 
	}
	
	/// <summary>
	/// Goals added after Activate are not listened for until the next Activate.
	/// </summary>
	public MultipleGoalsMission2 SetGoal(string trigger, float goal){
		triggers.Add(trigger); 
		goals.Add(goal); 
		incrementOnes.Add(() => OnIncrementProgress(trigger, 1)); 
		increments.Add(x => OnIncrementProgress(trigger, x)); 
		sets.Add(x => OnSetProgress(trigger, x)); 
		return this; 
	}

	public override void Activate ()
	{
		base.Activate ();
		for(int i = increments.Count; i-->0;)
		{
			MissionMaster2.caller.Listen (triggers[i], incrementOnes[i]); 
			MissionMaster2.caller.Listen (triggers[i] + "ISUFFIX", increments[i]); 
			MissionMaster2.caller.Listen (triggers[i] + "SSUFFIX", sets[i]); 
		}
	}
	
	public override void Deactivate ()
	{
		base.Deactivate ();
		for(int i = increments.Count; i-->0;)
		{
			MissionMaster2.caller.CancelListen (triggers[i], incrementOnes[i]); 
			MissionMaster2.caller.CancelListen (triggers[i] + "ISUFFIX", increments[i]); 
			MissionMaster2.caller.CancelListen (triggers[i] + "SSUFFIX", sets[i]); 
		}
	}

	/// <summary>
	/// Set replaces the trigger's progress and increment adds to it; both call Verify afterwards.
	/// </summary>
	void OnSetProgress(string trigger, float set){
		this[trigger] = set; 
		Verify(); 
	}
	void OnIncrementProgress(string trigger, float inc){

		this[trigger] += inc; 
		Verify(); 
	}

	bool allProgressesCheck(Mission2 miss){
		// The base progress is checked first, then every added goal.
		if(progress < goal)
			return false; 
		for(int i = triggers.Count; i-->0;){
			if(this[triggers[i]] < goals[i])
				return false; 
		}
		return true; 
	}

	public override void Reset ()
	{
		base.Reset ();
		for(int i = triggers.Count; i-->0;)
		{
			this[triggers[i]] = 0; 
		}
	}
	protected override bool goalReached(Mission2 mission)
	{
		return allProgressesCheck(mission); 
	}

	/// <summary>
	/// Each part is capped at its goal. With goal 1 and progress 1, plus goals 5 and 3 at progress
	/// 7 and 1, done is 1+5+1=7 and total is 9, so 2 is left.
	/// </summary>
	public override float amountLeft{
		get{
			float done = Mathf.Min(progress, goal); 
			float total = goal; 
			for(int i = triggers.Count; i-->0;)
			{
				done += Mathf.Min(this[triggers[i]], goals[i]); 
				total += goals[i];
			}
			return total - done; 
		}
	}
	/// <summary>
	/// Uses the same capped sums; the example gives 7/9. A total of 0 gives NaN.
	/// </summary>
	public override float progressPercent{
		get{
			float done = Mathf.Min(progress, goal); 
			float total = goal; 
			for(int i = triggers.Count; i-->0;)
			{
				done += Mathf.Min(this[triggers[i]], goals[i]); 
				total += goals[i];
			}
			return done / total; 
		}
	}

}

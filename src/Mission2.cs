/*
 * Tracks a mission's progress toward goal in a Mission2Data record that SetData can swap in. While
 * the state is selected or achievement, the mission listens on MissionMaster2.caller under its
 * trigger and three suffixed names: the plain name adds one, ISUFFIX adds a given amount, SSUFFIX
 * sets progress and CSUFFIX only re-checks. Reaching the goal while listening makes the mission
 * accomplished. Progress changes ask the paired slot to update, and GetCollected finishes the
 * mission through MissionMaster2.FinishMission.
 */
using System;
using System.Collections.Generic;

public class Mission2
{
	public string id;
	public string type;
	public string group;
	public int level;
	public int tier;
	public float goal;
	public string picture;
	public string[] lockIds;
	public Mission2Data data;
	public Dictionary<string, object> customData = new Dictionary<string, object>();
	// an achievement counts from the start, off the board (slot -10)
	public bool achievement;
	protected bool isFailed, inRun;
	string trigger;
	MissionSlot2 slot;
	bool listening;
	/// <summary>
	/// Counts for triggers other than the mission's own, reached only through the indexer; they are
	/// not part of data.
	/// </summary>
	Dictionary<string, float> progresses = new Dictionary<string, float>();
	Action incrementOne, check;
	Action<float> increment, set;
	Func<Mission2> answer;

	public Mission2(string id, string trigger, float goal = 1, int level = 1, string group = "", int tier = 1)
	{
		this.id = id;
		this.trigger = trigger;
		this.goal = goal;
		this.level = level;
		this.group = group;
		this.tier = tier;
		data = new Mission2Data { id = id, slotIndex = -1 };
		// Each handler is built once and kept, so Deactivate hands CancelListen the same delegate
		// instances that Activate registered.
		incrementOne = () => OnIncrement(1);
		increment = OnIncrement;
		set = x => { progress = x; Verify(); };
		check = Verify;
		answer = () => this;
	}

	public Mission2State state {
		get { return data.state; }
		// Every state change re-evaluates listening, so assigning state can subscribe or
		// unsubscribe the mission.
		set { data.state = value; UpdateListening(); }
	}
	public float progress {
		get { return data.progress; }
		set { data.progress = value; Changed(); }
	}
	public bool failed => isFailed;
	public bool active => inRun;
	/// <summary>
	/// For example, progress 3 with goal 4 gives 0.75, and progress 6 is capped at 1.
	/// </summary>
	public virtual float progressPercent => Math.Min(1, progress / goal);
	public virtual float amountLeft => goal - progress;

	public float this[string trigger] {
		get {
			if(trigger == this.trigger) return progress;
			float p;
			progresses.TryGetValue(trigger, out p);
			return p;
		}
		set {
			if(trigger == this.trigger){
				progress = value;
				return;
			}
			progresses[trigger] = value;
			Changed();
		}
	}

	public object GetCustomData(string key)
	{
		object value;
		customData.TryGetValue(key, out value);
		return value;
	}

	// a mission counts while it is on the board or an open achievement
	void UpdateListening()
	{
		bool on = state == Mission2State.selected || state == Mission2State.achievement;
		// Only a change of the on flag acts, so Activate and Deactivate strictly alternate.
		if(on == listening) return;
		listening = on;
		if(on) Activate(); else Deactivate();
	}

	public virtual void Activate()
	{
		MissionMaster2.caller.Listen(trigger, incrementOne);
		MissionMaster2.caller.Listen(trigger + "ISUFFIX", increment);
		MissionMaster2.caller.Listen(trigger + "SSUFFIX", set);
		MissionMaster2.caller.Listen(trigger + "CSUFFIX", check);
	}

	public virtual void Deactivate()
	{
		MissionMaster2.caller.CancelListen(trigger, incrementOne);
		MissionMaster2.caller.CancelListen(trigger + "ISUFFIX", increment);
		MissionMaster2.caller.CancelListen(trigger + "SSUFFIX", set);
		MissionMaster2.caller.CancelListen(trigger + "CSUFFIX", check);
	}

	void OnIncrement(float amount)
	{
		if(isFailed) return;
		progress += amount;
		Verify();
	}

	public virtual void Reset()
	{
		isFailed = false;
		progress = 0;
	}

	protected virtual bool goalReached(Mission2 mission)
	{
		return progress >= goal;
	}

	protected void Verify()
	{
		// Only a listening mission can complete; setting accomplished turns listening off, so
		// Deactivate runs here and further triggers stop counting.
		if(listening && goalReached(this)){
			state = Mission2State.accomplished;
			Changed();
		}
	}

	protected void Changed()
	{
		// Skipped once the slot has been paired with another mission.
		if(slot != null && slot.mission == this) slot.caller.Call("UpdateProgress");
	}

	public void CompleteReset()
	{
		// A fresh data record replaces the old one instead of clearing it.
		data = new Mission2Data { id = id, slotIndex = achievement ? -10 : -1 };
		// Assigning state also switches listening: achievements start counting and locked missions
		// stop.
		state = achievement ? Mission2State.achievement : Mission2State.locked;
		Reset();
	}

	public void SetData(Mission2Data data)
	{
		this.data = data;
		// Loaded data may carry any state, so listening is brought in line with it before the slot
		// refreshes.
		UpdateListening();
		Changed();
	}

	public void Initialize()
	{
		// Cancelling first means repeated Initialize calls leave one answer registered.
		MissionMaster2.caller.CancelListen("GetAvailableMissions", answer);
		MissionMaster2.caller.Listen("GetAvailableMissions", answer);
	}

	public void CallBeginGameplay()
	{
		// BeginRun comes first so a subclass can reset before the run is marked active.
		BeginRun();
		Run(true);
	}
	public void CallEndGameplay() { Run(false); }
	public void CallPause() { Run(false); }
	public void CallResume() { Run(true); }

	protected virtual void BeginRun() { }
	protected virtual void Run(bool on) { inRun = on; }

	public void PairWithSlot(MissionSlot2 slot)
	{
		this.slot = slot;
		slot.mission = this;
	}

	public void GetCollected()
	{
		// Setting finished turns listening off before the mission is handed over.
		state = Mission2State.finished;
		MissionMaster2.FinishMission(this);
		if(slot != null) slot.caller.Call("Collected");
	}
}

/*
 * Drives the countdown with PuppetMaster waits keyed by the mission id: Run(true) schedules Tick,
 * Run(false) cancels it, and Tick reschedules itself each frame until it fails.
 */
using UnityEngine;

// Counts `time` seconds down while a run plays; at zero it has failed until the next run.
public class TimedMission2 : Mission2
{
	const float time = 30;
	public float currentTime = time;

	public TimedMission2(string id, string trigger, float goal = 1, int level = 1, string group = "", int tier = 1) : base(id, trigger, goal, level, group, tier) { }

	public override void Reset()
	{
		base.Reset();
		currentTime = time;
	}

	protected override void BeginRun()
	{
		if(state == Mission2State.selected) Reset();
	}

	protected override void Run(bool on)
	{
		base.Run(on);
		// Keying by id means a second Run(true) replaces the pending tick.
		if(on) PuppetMaster.WaitToDo(Tick, 1, id); else PuppetMaster.CancelWaitToDo(id);
	}

	void Tick()
	{
		if(!inRun || isFailed || state != Mission2State.selected) return;
		int shown = (int)currentTime;
		currentTime -= Time.deltaTime;
		if(currentTime <= 0){
			currentTime = 0;
			isFailed = true;
		}
		// For example, 5.02 minus 0.03 gives 4.99, so the shown value drops from 5 to 4 and
		// Changed fires once per whole second.
		if((int)currentTime != shown) Changed();
		if(!isFailed) PuppetMaster.WaitToDo(Tick, 1, id);
	}
}

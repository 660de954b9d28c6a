/*
 * Mission section of the save: active mission records, finished and unlocked ids, and slot counts.
 */
using System.Collections.Generic;

public class MissionSave
{
	public List<Mission2Data> activeMissions = new List<Mission2Data>();
	public List<string> finishedIds = new List<string>(), unlocks = new List<string>();
	public int numMissionsAllowed = 6, numMissionsPicked;
	public bool unlockAll;
}

using System.Collections.Generic;

public class MissionSave
{
	public List<Mission2Data> activeMissions;
	public List<string> finishedIds, unlocks;
	public int numMissionsAllowed, numMissionsPicked;
	public bool unlockAll;
}

// The game's missions: registered once, started with the saved lists, then the board is filled.
public static class FPM
{
	public static void StartMissions()
	{
		Add(new Mission2("m_tuto", "launch", 1, 0, "tuto", 1), "aftermath", "tutoMission");
		Add(new Mission2("m_launch5", "launch", 5, 1, "launch", 1), "aftermath");
		Add(new Mission2("m_launch20", "launch", 20, 2, "launch", 2), "aftermath");
		Add(new Mission2("m_distance", "runDistance", 500, 1, "distance", 1), "distance");
		Add(new Mission2("m_height", "height", 100, 2, "height", 2), "onUpdate");
		Add(new Mission2("m_speed", "speed", 50, 2, "speed", 2), "curSpd");
		Add(new TimedMission2("m_gummiesFast", "gummy", 5, 3, "gummy", 2), "timed");
		Add(new MultipleGoalsMission2("m_stompGummies", "stomp", 3, 3, "combo", 3).SetGoal("gummy", 10), "multipleGoals");
		Add(new Mission2("m_launchador", "numLaunchador", 3, 4, "launchador", 2), "aftermath");
		Add(new Mission2("m_pinata", "pinata", 1, 2, "chest", 2), "aftermath", "ChestLvl1");
		Add(new Mission2("m_pinata3", "pinata", 3, 3, "chest", 3), "aftermath", "ChestLvl2");
		Add(new Mission2("m_timeTravel", "launch", 30, 1, "ngp", 3), "aftermath", "newGamePlus");
		Add(new Mission2("achiev_04_title", "distance", 100000) { achievement = true }, "aftermath");
		Add(new Mission2("achiev_12_title", "buffedOut") { achievement = true }, "aftermath");
		Add(new Mission2("achiev_15_title", "missionsDone") { achievement = true }, "aftermath");
		Add(new Mission2("achiev_18_title", "timeTravel", 3) { achievement = true }, "aftermath");
		Add(new Mission2("achiev_19_title", "unlockAerodynamism") { achievement = true }, "aftermath");
		MissionSave save = SaveObject.Get<MissionSave>();
		MissionMaster2.StartWithLoadedLists(save.activeMissions, save.finishedIds, save.unlocks);
		// The save loaded at start is refreshed now that the missions run (version, language, tutorial lineup).
		SaveObject.Refresh();
	}

	// A later start (the scene loaded again) keeps the missions already registered.
	static void Add(Mission2 mission, string type, params string[] lockIds)
	{
		if(MissionMaster2.Get(mission.id) != null) return;
		mission.type = type;
		mission.picture = "mission_" + mission.group;
		mission.lockIds = lockIds;
		mission.customData["numTokens"] = mission.tier;
		MissionMaster2.AddMission(mission);
	}
}

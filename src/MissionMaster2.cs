/*
 * Keeps a static registry of missions and rebuilds their states from saved lists: active mission
 * data, finished ids and unlock keys. It also routes progress triggers to missions through one
 * shared Caller, adding a suffix to the trigger name to pick the kind of update.
 * StartWithLoadedLists must run first, since every other entry point returns early or needs the
 * lists it stores. The lists handed in are kept by reference and changed in place, so removals,
 * picks, finishes and unlocks show up in the caller's saved lists. PickMission chooses the next
 * mission, preferring the lowest level, and takes at most one mission per group among the active
 * ones.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MissionMaster2{

	/// <summary>
	/// Set to true only while FeedSavedAvailableMissions applies saved data.
	/// </summary>
	static Caller _caller; 	public static bool loading = false;
	public static Action<Mission2Data> UpdateAchievementCallback;
	/// <summary>
	/// This is the same list object the caller passed in, so every Add and Remove here also changes
	/// the saved list.
	/// </summary>
	public static List<Mission2Data> activeMissions;
	public static List<Mission2Data> availableMissions;
	static List<Mission2> allMissions = new List<Mission2>();
	/// <summary>
	/// The list keeps every registration, but the dictionary holds only the last mission added for
	/// each id.
	/// </summary>
	static Dictionary<string, Mission2> allMissionsDictionary = new Dictionary<string, Mission2>();
	public static bool started = false;
	/// <summary>
	/// When this is null, no lock key counts as unlocked, and Unlock and Lock only log an error.
	/// </summary>
	static List<string> unlocks; 
	static List<string> finishedMissions;

	public static Caller caller { get { if(_caller == null) _caller = new Caller();  return _caller; } }

	public static void AddMission(Mission2 toAdd){
		allMissions.Add(toAdd);
		allMissionsDictionary[toAdd.id] = toAdd;
	}
	/// <summary>
	/// Does nothing until StartWithLoadedLists has set started. The steps run in a fixed order:
	/// reset every mission, apply locks, mark finished ids, then restore active data, so saved data
	/// overrides the reset state.
	/// </summary>
	public static void FeedSavedAvailableMissions(List<Mission2Data> activeMissions, List<string> finishedIds = null, List<string> unlocks = null, bool missionsUnlocked = true){
		if(!started)return;
		MissionMaster2.activeMissions = activeMissions;
		MissionMaster2.unlocks = unlocks;
		loading = true;
		for(int i = allMissions.Count; i-->0;){
			Mission2 mi = allMissions[i];
			// Lock states are rechecked only when an unlock list is given; otherwise each mission
			// keeps whatever state CompleteReset leaves.
			mi.CompleteReset(); 
			if(unlocks != null){
				CheckLocks(mi);
			}
		}
		finishedMissions = finishedIds;
		if(finishedIds != null){
			// The loop runs backwards so that RemoveAt keeps the unvisited indices valid. Ids with
			// no registered mission are removed from the caller's list.
			for(int i = finishedIds.Count; i-->0;){
				Mission2 mission; 
				if(allMissionsDictionary.TryGetValue(finishedIds[i], out mission)){
					mission.state = Mission2State.finished; 
				}else{
					finishedIds.RemoveAt(i); 
				}
			}
		}
		for(int i = activeMissions.Count; i-->0;){
			Mission2Data data = activeMissions[i]; 
			Mission2 mission; 
			if(allMissionsDictionary.TryGetValue(data.id, out mission)){
				// Data for a finished mission is dropped from the active list unless its slotIndex
				// is -100 or lower. Unknown ids are always dropped.
				if(mission.state != Mission2State.finished || data.slotIndex <= -100){
					mission.SetData(data); 
				}else{
					activeMissions.RemoveAt(i); 
				}
			}else{
				activeMissions.RemoveAt(i); 
			}
		}
		
		loading = false; 
		// True rebuilds the slot lineup from the restored data; false leaves all slots empty.
		if(missionsUnlocked){
			MissionPicker2.Reload(); 
		}else{
			MissionPicker2.Reset(); 
		}
	}
	/// <summary>
	/// Every lock key must be present. For locks {"a","b"} and unlocks {"a"} the result is false.
	/// An empty array gives true, but only when the unlock list exists.
	/// </summary>
	static bool MissionUnlocked(string[] locks){
		if(unlocks == null) return false; 
		for(int i = locks.Length; i-->0;){
			if(!unlocks.Contains(locks[i])){
				return false; 
			}
		}
		return true; 
	}
	static List<Mission2> GetAvailableMissions(){
		// Copies into a new list whatever the shared caller echoes back for
		// "GetAvailableMissions".
		return new List<Mission2>(caller.Echo<Mission2>("GetAvailableMissions")); 
	}
	/// <summary>
	/// Missions are initialized before started is set, and started must be true before the feed
	/// runs, or the feed would return at once.
	/// </summary>
	public static void StartWithLoadedLists(List<Mission2Data> activeMissions, List<string> finishedIds = null, List<string> unlocks = null, bool missionsUnlocked = false){
	
		for(int i = allMissions.Count; i-->0;){
			allMissions[i].Initialize(); 
		}
		
		started = true; 
		FeedSavedAvailableMissions(activeMissions, finishedIds, unlocks, missionsUnlocked); 
		FillList(activeMissions);
	}
	public static void Reload(List<Mission2Data> activeMissions, List<string> finishedIds = null, List<string> unlocks = null, bool missionsUnlocked = false){
		if(!started)return; 
		FeedSavedAvailableMissions(activeMissions, finishedIds, unlocks, missionsUnlocked); 
		FillList(activeMissions); 
	}

	/// <summary>
	/// This works on the same object as the static activeMissions, because the feed stored this
	/// list there. Clearing it and calling ActivateMission rebuilds it from every mission whose
	/// slotIndex is 0 or more, or exactly -10.
	/// </summary>
	static void FillList(List<Mission2Data> activeMissions){
		activeMissions.Clear();
		for(int i = allMissions.Count; i-->0;){
			Mission2 comMis = allMissions[i]; 
			if(comMis.data.slotIndex >= 0 || comMis.data.slotIndex == -10){
				ActivateMission(comMis); 
			}
		}
	}

	/// <summary>
	/// Returns null for an unknown id.
	/// </summary>
	public static Mission2 Get(string id){
		Mission2 mission = null; 
		allMissionsDictionary.TryGetValue(id, out mission); 
		return mission; 
	}
	/// <summary>
	/// An amount of exactly 1 sends the bare trigger name. Any other amount goes to trigger +
	/// "ISUFFIX" with the value; Set and Check likewise use "SSUFFIX" and "CSUFFIX".
	/// </summary>
	public static void Increment(string trigger, float amount = 1){
		if(amount == 1){
			Call(trigger); 
		}else{
			caller.Call(trigger + "ISUFFIX", amount); 
		}
	}
	public static void Set(string trigger, float amount = 1){
		caller.Call(trigger + "SSUFFIX", amount);
	}
	public static void Check(string trigger){
		caller.Call(trigger + "CSUFFIX");
	}
	public static void Call(string trigger){
		caller.Call(trigger);
	}
	public static void ActivateMission(Mission2 miss){
		// There is no duplicate check, so activating a mission twice adds its data twice.
		activeMissions.Add(miss.data); 
	}
	public static void DeactivateMission(Mission2 miss){
		activeMissions.Remove(miss.data); 
	}
	/// <summary>
	/// Returns the picked mission, marked selected and appended to activeMissions, or null. The
	/// slot index is assigned by the caller.
	/// </summary>
	public static Mission2 PickMission(bool forceNoIgnore = false){
		
		List<string> allGroups = new List<string>(); 
		Dictionary<string, int> remainingGroupsWithLevels = new Dictionary<string, int>(); 
		
		// Removes active entries with unknown ids and collects the groups already in play, so no
		// second mission from those groups is picked.
		for(int i = activeMissions.Count; i-->0;){
			Mission2 mi = Get(activeMissions[i].id); 
			
			if(mi == null){
				activeMissions.RemoveAt(i); 
				continue; 
			}
			
			string gr = mi.group;
			if(!string.IsNullOrEmpty(gr)){
				allGroups.Add(gr); 
			}
		}
		Mission2 result = null; 
		List<Mission2> availableMissions = GetAvailableMissions();
		float minHeaviness = 1000000; 
		for(int i = availableMissions.Count; i-->0;){
			Mission2 mi = availableMissions[i];
			if(mi.state != Mission2State.available)continue; 
			if(!string.IsNullOrEmpty(mi.group) && allGroups.Contains(mi.group))continue; 
			// Per group, with null and empty merged into "", this holds the level of the last
			// candidate that passed. A later candidate with a higher level is skipped. Scanning
			// from the end with levels 2, 3, 1 in group "g" takes 2, skips 3, then takes 1.
			if(remainingGroupsWithLevels.ContainsKey(mi.group ?? "") && remainingGroupsWithLevels[mi.group ?? ""] < mi.level)continue; 
			remainingGroupsWithLevels[mi.group ?? ""] = mi.level; 
			// Jitter stays within ±0.1, so a lower integer level always wins; equal levels get no
			// jitter, and the first one seen stays chosen. With forceNoIgnore, the level is
			// replaced by pure noise, so the pick is effectively random.
			float heaviness = mi.level; 
			if(heaviness < minHeaviness){
				heaviness += UnityEngine.Random.Range(-.1f, .1f);
				if(forceNoIgnore){
					heaviness = UnityEngine.Random.Range(-.1f, .1f);
					
				}
			}else if(heaviness > minHeaviness){
				heaviness -= UnityEngine.Random.Range(-.1f, .1f); 
				if(forceNoIgnore){
					heaviness = UnityEngine.Random.Range(-.1f, .1f);
				}
			}
			if(heaviness < minHeaviness){
				minHeaviness = heaviness; 
				result = mi; 
			}
		}
		if(result != null){
			result.state = Mission2State.selected; 
			activeMissions.Add(result.data); 
		}
		// When nothing is available, more than 70 missions are finished and this is not already a
		// forced retry, "newGamePlus" is unlocked and a forced pick is tried. If that also fails,
		// everything is unlocked and the pick is retried. Forced calls skip this branch, so the
		// recursion stops.
		if(result == null && SaveObject.Get<MissionSave>().finishedIds.Count>70 && !forceNoIgnore){
			Unlock("newGamePlus"); 
			Mission2 newMis = PickMission(true); 
			if(newMis == null){
				Unlock(null); 
				newMis = PickMission(true); 
			}
			return newMis; 
		}
		return result; 
	}
	public static void BeginGameplaySession(){
		if(!started) return;
		// Get must find every id here; PickMission and the feed remove unknown ids from the list.
		for(int i = activeMissions.Count; i-->0;){
			Get(activeMissions[i].id).CallBeginGameplay(); 
		}
	}
	public static void EndGameplaySession(){
		for(int i = activeMissions.Count; i-->0;){
			Get(activeMissions[i].id).CallEndGameplay(); 
		}
	}
	public static void PauseGameplaySession(){
		for(int i = activeMissions.Count; i-->0;){
			Get(activeMissions[i].id).CallPause(); 
		}
	}
	public static void ResumeGameplaySession(){
		for(int i = activeMissions.Count; i-->0;){
			Get(activeMissions[i].id).CallResume(); 
		}
	}
	public static void SubmitAllAchievements(){
		if(!started) return; 
		caller.Call("submitAll"); 
	}
	/// <summary>
	/// Needs the finishedIds list from StartWithLoadedLists or Reload. The id is appended to that
	/// saved list, and the data leaves the active list.
	/// </summary>
	public static void FinishMission(Mission2 mission){
		if(finishedMissions == null){
			Debug.LogError("must provide a list of finishedMissions through StartWithLoadedLists, assure the list is saved somewhere outside if you want the unlocks to be persistent"); 
			return; 
		}
		finishedMissions.Add(mission.id); 
		DeactivateMission(mission); 
	}
	public static void Unlock(string toUnlock){
		if(unlocks == null){
			Debug.LogError("must provide a list of unlocks through StartWithLoadedLists, assure the list is saved somewhere outside if you want the unlocks to be persistent"); 
			return; 
		}
		// A null key sets unlockAll in the save, and the null is still added to the list. Every
		// mission is then rechecked.
		if(toUnlock == null){
			SaveObject.Get<MissionSave>().unlockAll = true; 
		}
		if(!unlocks.Contains(toUnlock)){
			unlocks.Add(toUnlock); 
		}
		for(int i = allMissions.Count; i-->0;){
			Mission2 mi = allMissions[i]; 
			CheckLocks(mi); 
		}
	}
	/// <summary>
	/// Accomplished, selected and finished missions are never re-locked, so a lock change cannot pull a
	/// mission off the board mid-progress.
	/// </summary>
	static void CheckLocks(Mission2 miss){
		// For example, a mission with lock ids {"x"} stays locked until "x" is in the unlock list
		// or unlockAll is set. A mission with no lock ids is always unlocked.
		bool shouldBeUnlocked = miss.lockIds == null || miss.lockIds.Length==0 || MissionUnlocked(miss.lockIds) || SaveObject.Get<MissionSave>().unlockAll; 
		if(miss.state == Mission2State.locked && shouldBeUnlocked){
			miss.state = Mission2State.available;
		}else if(miss.state != Mission2State.locked && !shouldBeUnlocked && miss.state != Mission2State.accomplished && miss.state != Mission2State.selected && miss.state != Mission2State.finished){
			miss.state = Mission2State.locked;
		} 
	}
	
	internal static void Lock(string toLock)
	{
		if(unlocks == null){
			Debug.LogError("must provide a list of unlocks through StartWithLoadedLists, assure the list is saved somewhere outside if you want the unlocks to be persistent"); 
			return; 
		}
		// Removes the key, then rechecks every mission; per CheckLocks, missions that are
		// accomplished, selected or finished keep their state.
		if(unlocks.Contains(toLock)){
			unlocks.Remove(toLock); 
		}
		for(int i = allMissions.Count; i-->0;){
			Mission2 mi = allMissions[i]; 
			CheckLocks(mi); 
		}
	}
}

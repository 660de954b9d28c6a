/*
 * Manages a fixed lineup of three mission slots. Each slot pairs a picked Mission2 with a
 * MissionSlot2 that the UI reads. FillMissionLineup first gives back to each slot the mission
 * whose saved slotIndex matches it, and only then asks MissionMaster2 for a new pick, within the
 * picks the save still allows. Reset replaces the mission array and all slot objects, so anything
 * holding an old slot keeps it until it calls GetSlot again.
 */
using UnityEngine;

public class MissionPicker2 {

	public const int numberOfMissions = 3;
	public static bool showMissions = true; 
	/// <summary>
	/// Mission objects indexed by slot, separate from MissionMaster2.activeMissions, which holds
	/// data.
	/// </summary>
	static Mission2[] activeMissions = new Mission2[numberOfMissions]; 
	static MissionSlot2[] slots = new MissionSlot2[numberOfMissions]; 
	static bool slotsStarted = false; 
	
	public static void FillMissionLineup(){
		startSlots(); 
		for(int i = activeMissions.Length; i-->0;){
			Mission2 belongMission = GetMissionThatBelongsToSlot(i); 
			if(belongMission == null){
				AssignMissionToSlot(i); 
			}else{
				activeMissions[i] = belongMission; 
				belongMission.PairWithSlot(slots[i]);
			}
		}
	}

	/// <summary>
	/// Creates slot objects only once; Reset clears the flag to force fresh ones.
	/// </summary>
	static void startSlots(){
		if(slotsStarted) return; 
		slotsStarted = true;
		for(int i = slots.Length; i-->0;){
			slots[i] = new MissionSlot2();
		}
	}

	static void AssignMissionToSlot(int i){
		
		// Once the saved pick count reaches the allowed count, the slot is left empty without
		// picking.
		if(SaveObject.Get<MissionSave>().numMissionsPicked>=SaveObject.Get<MissionSave>().numMissionsAllowed){
			slots[i].mission = null; 
			return; 
		}
		
		Mission2 mission = MissionMaster2.PickMission(); 
		if(mission != null){
			SaveObject.Get<MissionSave>().numMissionsPicked++; 
			// When the running count reaches exactly 15, the "newGamePlus" unlock key is removed
			// again.
			if(SaveObject.Get<MissionSave>().numMissionsPicked == 15){
				MissionMaster2.Lock("newGamePlus"); 
			}
			// Storing the index lets GetMissionThatBelongsToSlot match this mission to the same
			// slot after a reload.
			mission.data.slotIndex = i; 
			activeMissions[i] = mission; 
			mission.PairWithSlot(slots[i]); 
		}else{
			slots[i].mission = null;
		}
	}

	public static bool hasMission{
		get{
			for(int i = activeMissions.Length; i-->0;){
				if(activeMissions[i] != null){
					return true;  
				}
			}
			return false; 
		}
	}
	public static bool hasMissionAccomplished{
		get{
			for(int i = activeMissions.Length; i-->0;){
				if(activeMissions[i] != null && activeMissions[i].data.state == Mission2State.accomplished){
					return true;  
				}
			}
			return false; 
		}
	}
	
	/// <summary>
	/// Uses the in-memory mission first; otherwise it takes the first match by slotIndex, scanning
	/// from the end of MissionMaster2's list. The result is null when nothing matches or the id is
	/// unknown.
	/// </summary>
	static Mission2 GetMissionThatBelongsToSlot(int slot){
		Mission2 result = activeMissions[slot];
		if(result == null){
			for(int i = MissionMaster2.activeMissions.Count; i-->0;){
				if(MissionMaster2.activeMissions[i].slotIndex == slot){
					return MissionMaster2.Get(MissionMaster2.activeMissions[i].id);
				}
			}
		}
		return result;
	}

	
	public static void CollectAchievedMissions(){
		for(int i = activeMissions.Length; i-->0;){
			Mission2 mi = activeMissions[i]; 
			if(mi != null && mi.state == Mission2State.accomplished){
				CollectMission(mi); 
			}
		}
	}
	/// <summary>
	/// Takes the slot missions' data off the master active list without changing their states, then
	/// empties the slots.
	/// </summary>
	public static void ResetAndRemoveSelectedMissions(){
		for(int i = activeMissions.Length; i-->0;){
			Mission2 mi = GetMissionThatBelongsToSlot(i); 
			if(mi != null){
				MissionMaster2.activeMissions.Remove(mi.data); 
			}
		}
		Reset(); 
	}
	
	public static void Reset(){
		activeMissions = new Mission2[numberOfMissions]; 
		slotsStarted = false; 
		startSlots(); 
	}
	public static MissionSlot2 GetSlot(int slot){
		startSlots(); 
		return slots[slot]; 
	}
	
	public static void CollectMission(Mission2 miss){
		// slotIndex must be 0, 1 or 2, or the array access throws.
		activeMissions[miss.data.slotIndex] = null; 
		miss.GetCollected(); 
	}
	
	
	public static void Reload(){
		Reset(); 
		FillMissionLineup();
	}
	
}

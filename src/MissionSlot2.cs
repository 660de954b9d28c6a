/*
 * Pairs a slot's current mission with a lazily created Caller for messages aimed at that slot.
 */
using UnityEngine;

public class MissionSlot2 {
	
	Caller _caller; 	public Caller caller { get { if(_caller == null) _caller = new Caller();  return _caller; } }


	
	
	public Mission2 mission; 
}

using System;
using System.Collections.Generic;
using UnityEngine;

// Static scheduler on a hidden object of its own, made on first use (again after the object is destroyed).
public static class PuppetMaster
{
	public static GameState gameState;
	static Puppet main;
	static readonly Dictionary<GameState, Puppet> states = new Dictionary<GameState, Puppet>();

	internal static Puppet puppet {
		get {
			if(main == null){
				main = new GameObject("PuppetMaster").AddComponent<Puppet>();
				states.Clear();
			}
			return main;
		}
	}

	public static void WaitToDo(Action act, int frames, string id = null, UpdatePhase updatePhase = UpdatePhase.Update) => puppet.WaitToDo(act, frames, id, updatePhase);
	public static void CancelWaitToDo(string id) => puppet.CancelWaitToDo(id);
	public static void SetUpdate(Action update, string slot) => puppet.SetUpdate(update, slot);

	// A puppet that runs (updates, waits, controls) only while gameState is state.
	public static Puppet GetStaticPuppet(GameState state)
	{
		Puppet p;
		if(!states.TryGetValue(state, out p) || p == null){
			p = puppet.gameObject.AddComponent<Puppet>();
			p.state = state;
			states[state] = p;
		}
		return p;
	}
}

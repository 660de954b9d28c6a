using System;
using System.Collections.Generic;
using UnityEngine;

// Per-object scheduler: delayed calls counted in frames, named update slots, key controls.
public class Puppet : MonoBehaviour
{
	class Wait { public Action act; public int frames; public string id; public UpdatePhase phase; }
	class Control { public KeyCode key; public Action act; public string id; public int wait, cooldown; }

	// Set on PuppetMaster's state puppets: they run only while PuppetMaster.gameState is this state.
	internal GameState? state;
	readonly List<Wait> waits = new List<Wait>();
	readonly List<Control> controls = new List<Control>();
	readonly Dictionary<string, Action> updates = new Dictionary<string, Action>();

	public static GameObject instantiate(string path) => Spawn(path, null);
	public static GameObject instantiate(string path, Vector3 position) => Spawn(path, position);

	static GameObject Spawn(string path, Vector3? position)
	{
		var go = (GameObject) Instantiate(Resources.Load(path));
		if(position != null) go.transform.position = position.Value;
		go.SetActive(true);
		go.SendMessage("OnInstantiate", SendMessageOptions.DontRequireReceiver);
		return go;
	}

	// null clears the slot.
	public void SetUpdate(Action update, string slot)
	{
		if(update == null) updates.Remove(slot);
		else updates[slot] = update;
	}

	// Runs act at the frames-th update from now (0 and 1: the next one); a call with the same id replaces a pending one.
	public void WaitToDo(Action act, int frames, string id = null, UpdatePhase updatePhase = UpdatePhase.Update)
	{
		if(id != null) CancelWaitToDo(id);
		waits.Add(new Wait { act = act, frames = frames, id = id, phase = updatePhase });
	}

	public void CancelWaitToDo(string id) => waits.RemoveAll(w => w.id == id);

	public void Pool() => gameObject.SetActive(false);

	// act runs while key is held: not before wait frames have passed, then at most once every cooldown + 1 frames.
	public void RegisterControl(InputPhase phase, KeyCode key, Action act, string id, int wait, int cooldown)
	{
		if(id != null) controls.RemoveAll(c => c.id == id);
		controls.Add(new Control { key = key, act = act, id = id, wait = wait, cooldown = cooldown });
	}

	internal void UnRegisterControl(KeyCode key, Action act) => controls.RemoveAll(c => c.key == key && c.act == act);

	// No tween is kept under an id in this project: nothing to kill.
	public void CancelTween(string id) { }

	void Update()
	{
		if(state != null && state != PuppetMaster.gameState) return;
		foreach(var c in controls.ToArray()){
			if(c.wait > 0) c.wait--;
			else if(Input.GetKey(c.key) && controls.Contains(c)){
				c.wait = c.cooldown;
				c.act();
			}
		}
		foreach(var slot in new List<string>(updates.Keys)){
			Action update;
			if(updates.TryGetValue(slot, out update)) update();
		}
		Run(UpdatePhase.Update);
	}

	void LateUpdate()
	{
		if(state != null && state != PuppetMaster.gameState) return;
		Run(UpdatePhase.LateUpdate);
	}

	void Run(UpdatePhase phase)
	{
		foreach(var w in waits.ToArray()){
			if(w.phase != phase || !waits.Contains(w) || --w.frames > 0) continue;
			waits.Remove(w);
			w.act();
		}
	}
}

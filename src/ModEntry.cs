using System;
using I2.Loc;
using UnityEngine;

// One mod in the glitch shop's list: its name and whether it is on; a mod never tried is news for the shop's button.
public class ModEntry : MonoBehaviour
{
	Mod mod;
	Func<bool> isNew;

	public void Setup(Mod mod)
	{
		this.mod = mod;
		name = mod.id;
		transform.FindChild("title").GetComponent<Localize>().SetTerm("mod " + mod.id);
		ShowState();
		isNew = () => !SaveObject.Get<Progress>().unlockedMods.Contains(mod.id);
		Master.caller.Listen("AglitchIsAvailable", isNew);
	}

	public void OnSelect()
	{
		var p = SaveObject.Get<Progress>();
		if(!p.unlockedMods.Contains(mod.id)) p.unlockedMods.Add(mod.id);
		if(!p.activeMods.Remove(mod.id)) p.activeMods.Add(mod.id);
		ShowState();
		FPI.inst.UpdateRecipeNumber();
		SaveObject.Save();
	}

	void ShowState()
	{
		transform.FindChild("state").GetComponent<Localize>().SetTerm(SaveObject.Get<Progress>().activeMods.Contains(mod.id) ? "mod on" : "mod off");
	}

	void OnDestroy()
	{
		Master.caller.CancelListen("AglitchIsAvailable", isNew);
	}
}

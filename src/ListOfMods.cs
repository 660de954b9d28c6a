/*
 * Builds one entry from modPrefab for each item in Mod.mods, stacked downward 115 units apart
 * under this object, so the third entry sits at y = -230.
 */
using UnityEngine;

public class ListOfMods : MonoBehaviour {
	public GameObject modPrefab;

	void Awake () {
		for (int i = -1; ++i < Mod.mods.Count;) {
			var mod = Mod.mods[i];
			var go = Instantiate(modPrefab) as GameObject;
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0, i * -115, 0);
			go.GetComponent<ModEntry>().Setup(mod);
		}
	}

}

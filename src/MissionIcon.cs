/*
 * Drives one mission slot's icon. On enable it looks up the slot and hides itself and its
 * description if the slot is empty. Otherwise it gives every MissionDisplayPart2 child a full
 * update and subscribes to the slot's "UpdateProgress" to give them progress-only updates. The
 * "showMissionIcons" broadcast re-enables the icon.
 */
using UnityEngine;
using DG.Tweening;
using I2.Loc;

public class MissionIcon : MonoBehaviour {
    [SerializeField]
    private int slot;

    private MissionSlot2 missionSlot;
    private MissionDisplayPart2[] allMyParts;
    private Vector3 startPos;
    private Transform description;

    private void Awake() {
        allMyParts = GetComponentsInChildren<MissionDisplayPart2>();
        description = transform.FindChild("description");
        startPos = transform.localPosition;
        Master.caller.Listen("showMissionIcons", ShowMe);
        // The description is moved under the "missionBeginning" sibling of the parent, so
        // deactivating this icon does not deactivate it.
        description.parent = transform.parent.parent.FindChild("missionBeginning");
    }

    private void ShowMe() {
        gameObject.SetActive(true);
    }

    private void OnEnable() {
        missionSlot = MissionPicker2.GetSlot(this.slot);

        if(missionSlot.mission == null) {
            gameObject.SetActive(false);
            description.gameObject.SetActive(false);
            return;
        }

        UpdateAllInfo();
        missionSlot.caller.Listen("UpdateProgress", UpdateProgress);
        description.gameObject.SetActive(true);
        description.GetComponent<Localize>().SetTerm(missionSlot.mission.id);
    }

    private void UpdateProgress() {
        for(int i = allMyParts.Length; i-- > 0;) {
            allMyParts[i].update(missionSlot.mission, true);
        }
    }

    /// <summary>
    /// Pairs with the listen in OnEnable so a disabled icon receives no progress calls.
    /// </summary>
    private void OnDisable() {
        missionSlot.caller.CancelListen("UpdateProgress", UpdateProgress);
    }

    public void UpdateAllInfo() {
        for(int i = allMyParts.Length; i-- > 0;) {
            allMyParts[i].update(missionSlot.mission, false);
        }
    }
}

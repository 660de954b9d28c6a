using UnityEngine;

// Base of the mission widgets (icons and strips); updateProgress is true for a progress tick.
public class MissionDisplayPart2 : MonoBehaviour
{
	public bool isProgressDisplay;
	public virtual void update(Mission2 mission2, bool updateProgress = false) { }
}

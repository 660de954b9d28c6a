using UnityEngine;

// A prize card (ui/bonusTicket): it shows its back; halfway through a flip (FPI.OnCardFlipTransition) the other face shows.
public class PinataCard : MonoBehaviour
{
	bool front = true;

	void Awake()
	{
		FlipTransition();
	}

	void FlipTransition()
	{
		front = !front;
		transform.FindChild("front").gameObject.SetActive(front);
		transform.FindChild("back").gameObject.SetActive(!front);
	}
}

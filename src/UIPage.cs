using UnityEngine;

// A page is shown while its object is active; its own components hear "OnShow" and "OnHide".
public class UIPage : UIItem
{
	public bool isShown => gameObject.activeSelf;

	// No animation here: instant and b change nothing.
	public void Show(bool instant = false, bool b = false)
	{
		if(isShown) return;
		gameObject.SetActive(true);
		SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
	}

	public void Hide(bool instant = false, bool b = false)
	{
		if(!isShown) return;
		SendMessage("OnHide", SendMessageOptions.DontRequireReceiver);
		gameObject.SetActive(false);
	}
}

using UnityEngine;

// A launcha shown on a tap: FPI.ClickParent forwards its button's tap here, which shows this object's page.
public class UIReactionShowLauncha : MonoBehaviour
{
	public void OnClick()
	{
		GetComponent<UIPage>().Show();
	}
}

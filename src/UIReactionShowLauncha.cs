using UnityEngine;

// A shop item's launcha preview: FPI.ClickParent forwards its button's tap here, which shows the item's "launcha" page.
public class UIReactionShowLauncha : MonoBehaviour
{
	public void OnClick()
	{
		transform.FindChild("launcha").GetComponent<UIPage>().Show();
	}
}

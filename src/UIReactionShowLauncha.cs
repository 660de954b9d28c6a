using UnityEngine;

public class UIReactionShowLauncha : MonoBehaviour
{
	public void OnClick() => throw null;
}

using UnityEngine;

// Base of the UI elements: registered in UI under its object's name while it lives.
public class UIItem : MonoBehaviour
{
	protected void Awake() => UI.Register(this);
	protected void OnDestroy() => UI.Unregister(this);
}

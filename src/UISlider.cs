using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float percent { get => throw null; set => throw null; }
}

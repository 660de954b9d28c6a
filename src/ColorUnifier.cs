using UnityEngine;

public class ColorUnifier : MonoBehaviour
{
	public Color color { get => throw null; set => throw null; }
}

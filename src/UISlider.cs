/*
 * Keeps a slider's value in a plain property that does no clamping.
 */
using UnityEngine;

public class UISlider : MonoBehaviour
{
	// 0..1
	public float percent { get; set; }
}

using UnityEngine;

public class TextWidthLimiter : MonoBehaviour
{
	public int myWidth;
}

using UnityEngine;

public class Rotate : MonoBehaviour
{
	public float rotateSpeed;
}

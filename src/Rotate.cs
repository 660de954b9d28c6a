using UnityEngine;

// Turns its object by rotateSpeed degrees each frame.
public class Rotate : MonoBehaviour
{
	public float rotateSpeed;

	void Update()
	{
		transform.localRotation = Quaternion.Euler(transform.localRotation.eulerAngles + new Vector3(0, 0, rotateSpeed));
	}
}

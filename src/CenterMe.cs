using UnityEngine;

public class CenterMe : MonoBehaviour
{
	public void GetRends() => throw null;
}

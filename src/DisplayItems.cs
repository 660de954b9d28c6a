using UnityEngine;

public class DisplayItems : MonoBehaviour
{
	public void ShowLastBoss() => throw null;
}

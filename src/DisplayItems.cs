/*
 * ShowLastBoss activates the child named lastBoss under this object.
 */
using UnityEngine;

public class DisplayItems : MonoBehaviour
{
	public void ShowLastBoss()
	{
		transform.FindChild("lastBoss").gameObject.SetActive(true);
	}
}

using UnityEngine;

public class ProxyForMoneyShop : MonoBehaviour
{
	public void updateFlash(string productId) => throw null;
}

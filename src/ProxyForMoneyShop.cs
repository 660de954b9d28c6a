using UnityEngine;

// A money-shop product shown outside the shop: its flash-sale stripe shows while that product is on sale.
public class ProxyForMoneyShop : MonoBehaviour
{
	public void updateFlash(string productId)
	{
		transform.FindChild("flashSaleStripe").gameObject.SetActive(SaveObject.Get<Progress>().currentSale == productId);
	}
}

// Stands in for GoogleIAB, the Google billing plug-in. It answers unpaid: no purchase is ever made.
using UnityEngine;

public static class GoogleIAB {
	public static void purchaseProduct(string sku){
		Debug.Log("[Billing] purchase of " + sku + " not made");
	}
}

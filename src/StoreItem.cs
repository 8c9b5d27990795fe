/*
 * Buys store product num through the controller when a touch on this object ends.
 */
using UnityEngine;

public class StoreItem : MonoBehaviour
{
	public StoreController control;
	public int num;
	
	void OnTouchUp()
	{
		control.PurchaseItem(num);
	}
}

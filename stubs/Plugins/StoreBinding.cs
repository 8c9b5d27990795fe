// Stands in for StoreBinding, the app-store billing plug-in. It answers unpaid: products load, and
// every purchase request is cancelled. Answers go by SendMessage to the object named as handler.
using System.Collections.Generic;
using UnityEngine;

public static class StoreBinding {
	private static List<string> itemIds = new List<string>();
	private static string handlerName;

	public static void AddItemID(string id){
		if(!itemIds.Contains(id)){
			itemIds.Add(id);
		}
	}

	public static void SetAppstoreCallbackHandler(string objectName){
		handlerName = objectName;
	}

	public static void StartStore(){
		Debug.Log("[Store] " + itemIds.Count + " products loaded");
		Send("LoadedProducts", null);
	}

	public static void RequestItem(string id){
		Debug.Log("[Store] purchase of " + id + " not made");
		Send("TransactionCancelled", id);
	}

	/// <summary>
	/// For tests only: makes the purchase of id succeed. Nothing in the game or the host calls it.
	/// </summary>
	public static void CompletePurchaseForTest(string id){
		Send("TransactionSuccessful", id);
	}

	private static void Send(string message, string id){
		GameObject handler = handlerName == null ? null : GameObject.Find(handlerName);
		if(handler == null){
			Debug.Log("[Store] no handler object for " + message);
			return;
		}
		if(id == null){
			handler.SendMessage(message);
		} else {
			handler.SendMessage(message, id);
		}
	}
}

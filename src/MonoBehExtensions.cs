/*
 * Restarts a named Invoke or coroutine by cancelling or stopping it by name and then starting it
 * again.
 */
using UnityEngine;

public static class MonoBehExtensions {

	public static void Reinvoke(this MonoBehaviour monoBeh, string funcName, float newTime)
	{
		monoBeh.CancelInvoke(funcName);
		monoBeh.Invoke(funcName, newTime);
	}

	public static void RestartCoroutine(this MonoBehaviour monoBeh, string coroName)
	{
	    monoBeh.StopCoroutine(coroName);
	    monoBeh.StartCoroutine(coroName);
	}
}

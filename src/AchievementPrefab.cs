/*
 * Shows one achievement card. It waits while another card holds
 * AchievementsController.isUnlocking, then takes that lock, places and scales itself in, waits,
 * shrinks and destroys itself. Close ends it early, and OnDestroy hands the lock back.
 */
using UnityEngine;
using System.Collections;

public class AchievementPrefab : MonoBehaviour
{
	public TextMesh achievementName;
	public TextMesh description;
	public MeshRenderer icon;
	public MeshRenderer background;
	public bool isUnlocked;
	public GameObject closeButton;
	private bool isShowing;
	
	public void StartInScene()
	{
		if(!AchievementsController.isUnlocking)
		{
			StartCoroutine("ShowNotification");
		}
		else
		{
			WaitInQueue();
		}
	}
	
	/// <summary>
	/// Polls once a second through Invoke until no card holds the lock.
	/// </summary>
	void WaitInQueue() 
	{
		if(AchievementsController.isUnlocking)
		{
			Invoke("WaitInQueue", 1);
		}
		else
		{
			StartCoroutine("ShowNotification");
		}
	}
	
	IEnumerator ShowNotification()
	{
		AchievementsController.isUnlocking = isShowing = true;
		// The Menu scene uses large world coordinates on the Default layer, while other scenes use
		// a small card on the UI layer. Children get the same layer as the card.
		if(Application.loadedLevelName == "Menu")
		{
			transform.position = new Vector3(-24, 55, 360);
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(80, 25, 1), "time", 0.5f, "easetype", iTween.EaseType.linear));
			gameObject.layer = LayerMask.NameToLayer("Default");
			foreach(Transform tf in transform)
			{
				tf.gameObject.layer = LayerMask.NameToLayer("Default");
			}
		}
		else
		{
			transform.position = new Vector3( 0, 0.5f, 4 );
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(2, 0.5f, 1), "time", 0.5f, "easetype", iTween.EaseType.linear));
			gameObject.layer = LayerMask.NameToLayer("UI");
			foreach(Transform tf in transform)
			{
				tf.gameObject.layer = LayerMask.NameToLayer("UI");
			}
		}
		// The card stays visible for 8 seconds, then shrinks for 0.5 s before it is destroyed.
		yield return new WaitForSeconds(8);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}
	
	//USED IN DIRECT ACHIEVEMENT CLOSE
	void Close()
	{
		// Stopping by name works because the coroutine was started with the string overload.
		StopCoroutine("ShowNotification");
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
		Invoke("CleanUp", 0.6f);
	}
	
	void CleanUp()
	{
		Destroy(gameObject);
	}
	
	//The flag ends with the notification that set it, also when a scene load destroys it
	void OnDestroy()
	{
		if(isShowing)
		{
			AchievementsController.isUnlocking = false;
		}
	}
}

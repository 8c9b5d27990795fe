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
		AchievementsController.isUnlocking = true;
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
		yield return new WaitForSeconds(8);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		AchievementsController.isUnlocking = false;
		Destroy(gameObject);
	}
	
	//USED IN DIRECT ACHIEVEMENT CLOSE
	void Close()
	{
		StopCoroutine("ShowNotification");
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
		Invoke("CleanUp", 0.6f);
	}
	
	void CleanUp()
	{
		AchievementsController.isUnlocking = false;
		Destroy(gameObject);
	}
}

/*
 * Counts app launches in PlayerPrefs: Init adds one and saves it, and Load sets isDialogVisible on
 * even counts, such as the 2nd or 4th launch, when the app is unrated and remind-later is not set.
 */
using UnityEngine;

public class AppRate : MonoBehaviour {

	private static bool initialized;
	private static int numberLaunch;
	public  static bool isRated;
	public  static bool isDialogVisible;
	
	public static void Init(){
		isDialogVisible = false;
		numberLaunch = PlayerPrefs.GetInt("numberLaunch", 0);
		numberLaunch++;
		Debug.Log("Appirater: "+ numberLaunch);
		
		PlayerPrefs.SetInt("numberLaunch", numberLaunch);
		PlayerPrefs.Save();
	}
	
	public static void Load(){
		numberLaunch = PlayerPrefs.GetInt("numberLaunch", 1);
		string ratedString = PlayerPrefs.GetString("isRated", "false");
		isRated = bool.Parse(ratedString);

		if(numberLaunch%2 == 0 && !isRated && !Global.appraterRemindMeLater){
			Debug.Log("[APPIRATER] enable.");
			isDialogVisible = true;
		}
	}
}

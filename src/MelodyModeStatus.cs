/*
 * Shows the remaining chances as three split trophies, each a left and right half that crack apart
 * and fade when a chance is lost. Init restores all six halves to their places, rotations and full
 * alpha and sets three chances. CrossOut then breaks the g pair first, then s, then c.
 */
using UnityEngine;
using System.Collections;

public class MelodyModeStatus : MonoBehaviour {
	public GameObject gLeft;
	public GameObject gRight;

	public GameObject sLeft;
	public GameObject sRight;

	public GameObject cLeft;
	public GameObject cRight;

	private int chances;

	private float lastCrackTime;

	public void Init(){
		chances = 3;
		gLeft.SetActive (true);
		gRight.SetActive (true);
		sLeft.SetActive (true);
		sRight.SetActive (true);
		cLeft.SetActive (true);
		cRight.SetActive (true);

		// Crack animations add rotation and offset, so positions and angles are set absolutely
		// here to undo them.
		Vector3 pos = new Vector3 (0, 0, 0);
		sLeft.transform.localPosition = pos;
		sRight.transform.localPosition = pos;

		pos.x = -.4f;
		cLeft.transform.localPosition = pos;
		cRight.transform.localPosition = pos;

		pos.x = .4f;
		gLeft.transform.localPosition = pos;
		gRight.transform.localPosition = pos;

		gLeft.transform.localEulerAngles = Vector3.zero;
		gRight.transform.localEulerAngles = Vector3.zero;
	
		sLeft.transform.localEulerAngles = Vector3.zero;
		sRight.transform.localEulerAngles = Vector3.zero;
	
		cLeft.transform.localEulerAngles = Vector3.zero;
		cRight.transform.localEulerAngles = Vector3.zero;
	
		gLeft.renderer.material.SetAlpha (1);
		gRight.renderer.material.SetAlpha (1);
		sLeft.renderer.material.SetAlpha (1);
		sRight.renderer.material.SetAlpha (1);
		cLeft.renderer.material.SetAlpha (1);
		cRight.renderer.material.SetAlpha (1);
	}

	public int CrossOut(){
		// Calls within 0.5 s of the last crack change nothing. Since lastCrackTime starts at 0,
		// this also ignores calls in the first half second of play.
		if (Time.time - lastCrackTime < 0.5f) return chances;

		if (chances == 3)
			StartCoroutine (CrackTrophy (gLeft, gRight));
		else if (chances == 2)
			StartCoroutine (CrackTrophy (sLeft, sRight));
		else if (chances == 1)
			StartCoroutine (CrackTrophy (cLeft, cRight));

		lastCrackTime = Time.time;

		// Counts down past zero: a call with 0 chances cracks nothing and returns -1.
		return --chances;
	}

	/// <summary>
	/// Each half tilts 15 degrees and slides 0.05 outward over 0.5 s, then fades out over another
	/// 0.5 s.
	/// </summary>
	private IEnumerator CrackTrophy(GameObject left, GameObject right){
		iTween.RotateAdd (left, iTween.Hash ("amount", new Vector3 (0, 0, 15), "time", .5f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.RotateAdd (right, iTween.Hash ("amount", new Vector3 (0, 0, -15), "time", .5f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveAdd (left, iTween.Hash ("amount", new Vector3 (-.05f, 0, 0), "time", .5f, "easetype", iTween.EaseType.easeOutExpo, "isLocal", true));
		iTween.MoveAdd (right, iTween.Hash ("amount", new Vector3 (.05f, 0, 0), "time", .5f, "easetype", iTween.EaseType.easeOutExpo, "isLocal", true));

		yield return new WaitForSeconds (.5f);

		iTween.FadeTo (left, 0, .5f);
		iTween.FadeTo (right, 0, .5f);
	}

	public int Chances {
		get {
			return chances;
		}
	}
}

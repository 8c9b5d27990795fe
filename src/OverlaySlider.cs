/*
 * Shows a message on a panel that slides in to x 0 and back out to x -5, while iTween fades the
 * text in and out. Slide plays the whole cycle at once. The SlideAndPause overloads stop after
 * sliding in, and SlideBack later sends the panel out. isPlaying blocks new slides until
 * SlideEnded resets the panel to x 5 and deactivates the object.
 */
using UnityEngine;

public class OverlaySlider : MonoBehaviour {

	public GameObject slider;
	public TextMesh messageTM;
	
	private bool isPlaying;
	private bool slidOut;
	private float slideTime;

	private Material textMaterial;
	private Color textColor;

	void Awake () {
		isPlaying = false;
		
		textMaterial = messageTM.renderer.material;
		textColor = textMaterial.color;
		// Alpha-zero copy of the text colour. It is applied at each slide start, so the text fades
		// in from invisible.
		textColor.a = 0f;
	}
	
	public void Slide (string text, float time, float delay) {
		if (!isPlaying) {
			isPlaying = true;
			
			gameObject.SetActive(true);
			
			messageTM.text = text;
			
			textMaterial.color = textColor;
			
			iTween.MoveTo(slider, iTween.Hash("x", 0, "time", time / 2f));
			
			iTween.FadeTo(messageTM.gameObject, iTween.Hash("amount", 1f, "time", time / 4f));
			// With time 2 and delay 1, the text fades in over 0–0.5 s and out over 1.5–2 s, and
			// the panel slides out over 2–3 s.
			iTween.FadeTo(messageTM.gameObject, iTween.Hash("amount", 0f, "delay", delay + time / 4f, "time", time / 4f));
		
			iTween.MoveTo(slider, iTween.Hash("x", -5, "time", time / 2f, "delay", delay + time / 2f, "oncompletetarget", gameObject, "oncomplete", "SlideEnded"));
		}
	}

	public void SlideAndPause (string text, float time) {
		if (!isPlaying) {
			slideTime = time;
			
			isPlaying = true;
			
			gameObject.SetActive(true);
			
			messageTM.text = text;
			
			textMaterial.color = textColor;
			
			iTween.MoveTo(slider, iTween.Hash("x", 0, "time", slideTime / 2f));
			
			iTween.FadeTo(messageTM.gameObject, iTween.Hash("amount", 1f, "time", slideTime / 4f));
			slidOut = true;
		}
	}

	/// <summary>
	/// Text-less variant: ShowText can fill in the message later and fades it in over slideTime /
	/// 4.
	/// </summary>
	public void SlideAndPause (float time) {
		if (!isPlaying) {
			slideTime = time;
			
			isPlaying = true;
			
			gameObject.SetActive(true);
			
			textMaterial.color = textColor;
			
			iTween.MoveTo(slider, iTween.Hash("x", 0, "time", slideTime / 4f));

			slidOut = true;
		}
	}

	public void ShowText (string text) {
		messageTM.text = text;
		iTween.FadeTo(messageTM.gameObject, iTween.Hash("amount", 1f, "time", slideTime / 4f));
	}

	/// <summary>
	/// Does nothing unless a SlideAndPause call left the panel slid in.
	/// </summary>
	public void SlideBack (float delay) {
		if (slidOut) {
			iTween.FadeTo(messageTM.gameObject, iTween.Hash("amount", 0f, "delay", delay, "time", slideTime / 6f));
			
			iTween.MoveTo(slider, iTween.Hash("x", -5, "time", slideTime / 4f, "delay", delay, "oncompletetarget", gameObject, "oncomplete", "SlideEnded"));
			
			slidOut = false;
		}
	}

	void SlideEnded () {
		isPlaying = false;
		// Resets the panel to x 5, so the next slide moves it from there to 0.
		slider.transform.localPosition = new Vector3(5, 0, 0);
		gameObject.SetActive(false);
	}
}

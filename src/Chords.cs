/*
 * One pad of the music game: a hit plays its sound through ChordsSounds, emits a particle and
 * drives the fading glow according to the current level mode. isGlowing tracks the glow, and
 * ChordsSounds reads it to pick pads. In EndlessMelody a pad lit by MakeMeGlow fades over ten
 * seconds and, if not hit before then, ends the match through GlowingOver.
 */
using UnityEngine;

public class Chords : GameTrigger {
	/// <summary>
	/// The order gives each value an index from 0 to 7, which ChordsSounds uses as the slot of each
	/// pad. Pause has no pad there.
	/// </summary>
	public enum Sounds
	{
		C,
		D,
		E,
		F,
		G,
		A,
		H,
		Pause
	}
	public Sounds sound;
	public ChordsSounds chordsSounds;
	public AudioSource[] audioSources;
	public AudioSource incorrectSource;
	public GameObject plane;
	public GameObject constantGlow;
	public GameObject fadingGlow;
	public ParticleSystem particles;

	private bool isGlowing;

	public bool IsGlowing {
		get{
			return isGlowing;
		}
	}

	override protected void OnTriggerEnter(Collider col) {
		EventHandle ();
		base.OnTriggerEnter(col);	
	}
	
	override protected void OnCollisionEnter(Collision col) {
		EventHandle ();
		base.OnCollisionEnter(col);
	}

	private void EventHandle(){
		chordsSounds.PlayChord (this);
		particles.Emit (1);

		if (chordsSounds.control.levelController.currentLevelMode == LevelMode.SimonSays){
			isGlowing = true;
			iTween.FadeTo(fadingGlow, iTween.Hash("alpha", 1f, "time", .29f, "easetype", iTween.EaseType.easeOutExpo));
			this.Invoke("ToggleOff", .3f);
		}else if (chordsSounds.control.levelController.currentLevelMode == LevelMode.KeepUp){
			if (isGlowing) ToggleOff();
		}else if (chordsSounds.control.levelController.currentLevelMode == LevelMode.EndlessMelody){
			// Hitting the pad in EndlessMelody cancels the pending long fade and the failure
			// check, and snaps the glow off.
			CancelInvoke("GlowingOver");
			CancelInvoke("ToggleOffLonger");
			isGlowing = false;
			iTween.FadeTo(fadingGlow, 0, 0);
		}
	}

	private void ToggleOff(){
		iTween.FadeTo(fadingGlow, iTween.Hash("alpha", 0f, "time", 1f, "easetype", iTween.EaseType.linear));

		if (chordsSounds.control.levelController.currentLevelMode == LevelMode.EndlessMelody){
			// In EndlessMelody the flag drops only after the one-second fade completes.
			this.Invoke("StopGlowing", 1f);
		}else{
			isGlowing = false;
		}
	}

	private void ToggleOffLonger(){
		iTween.FadeTo(fadingGlow, iTween.Hash("alpha", 0f, "time", 10f, "easetype", iTween.EaseType.linear));
		this.Invoke("GlowingOver", 10f);
	}

	private void StopGlowing(){
		CancelInvoke("StopGlowing");
		CancelInvoke("GlowingOver");
		isGlowing = false;
	}

	/// <summary>
	/// Runs ten seconds after ToggleOffLonger starts, about 10.3 s after MakeMeGlow. If the turn
	/// has not ended, it plays the wrong sound and asks the controller to finish the match a second
	/// later.
	/// </summary>
	private void GlowingOver(){
		CancelInvoke("StopGlowing");
		CancelInvoke("GlowingOver");
		isGlowing = false;
		if (chordsSounds.control.levelController.currentLevelMode == LevelMode.EndlessMelody && !chordsSounds.control.turnEnded){
			incorrectSource.Play();
			chordsSounds.control.Invoke("FinishMatch", 1f);
		}
	}

	/// <summary>
	/// Indices at or past the end of audioSources are ignored.
	/// </summary>
	public void Play(int source){
		if (audioSources != null && source < audioSources.Length)
			audioSources[source].Play();
	}

	public void PlayIncorrect(){
		incorrectSource.Play ();
	}

	public void MakeMeGlow(){
		isGlowing = true;
		iTween.FadeTo(fadingGlow, iTween.Hash("alpha", 1f, "time", .29f, "easetype", iTween.EaseType.easeOutExpo));
		this.Invoke("ToggleOffLonger", .3f);
	}

	public void InstantGlow(){
		isGlowing = true;
		iTween.FadeTo(fadingGlow, iTween.Hash("alpha", 1f, "time", .29f, "easetype", iTween.EaseType.easeOutExpo));
	}
}

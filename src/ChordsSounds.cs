/*
 * Lays out and manages the set of pads used in a round. ToggleOn activates the pads named in a
 * sound order, then SetChordsWidth packs them left to right in enum order across a fixed width.
 * After that, activeList holds only the active pads, and every glow and index method works over
 * it. PlayChord asks the game controller whether a hit is correct and plays either the round's
 * chosen sound variant or the wrong sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChordsSounds : MonoBehaviour {
	public GameControllerChallenge control;

	public Chords chordC;
	public Chords chordD;
	public Chords chordE;
	public Chords chordF;
	public Chords chordG;
	public Chords chordA;
	public Chords chordH;

	/// <summary>
	/// Index into each pad's audioSources, picked once per ToggleOn so every correct hit in a round
	/// uses the same variant.
	/// </summary>
	private int source;
	private List<Chords> activeList = new List<Chords>();

	/// <summary>
	/// One more than the number of active pads.
	/// </summary>
	public int ActiveSounds {
		get {
			return activeList.Count + 1;
		}
	}

	/// <summary>
	/// Returns the 1-based position of the pad in activeList, or 0 when no active pad has that
	/// sound.
	/// </summary>
	public int SoundIndex(Chords.Sounds sound){
		for (int i = 0; i < activeList.Count; i++)
			if (activeList[i].sound == sound)
				return i + 1;
		return 0;
	}

	public void ToggleOff(){
		chordC.gameObject.SetActive(false);
		chordD.gameObject.SetActive(false);
		chordE.gameObject.SetActive(false);
		chordF.gameObject.SetActive(false);
		chordG.gameObject.SetActive(false);
		chordA.gameObject.SetActive(false);
		chordH.gameObject.SetActive(false);
		activeList.Clear ();
		// Seven null slots, one per pad, so ToggleOn can place each pad at its enum index (C at 0
		// through H at 6) before the nulls are stripped.
		for (int i = 0; i < 7; i++)
			activeList.Add (null);

		chordC.fadingGlow.renderer.material.SetAlpha (0);
		chordD.fadingGlow.renderer.material.SetAlpha (0);
		chordE.fadingGlow.renderer.material.SetAlpha (0);
		chordF.fadingGlow.renderer.material.SetAlpha (0);
		chordG.fadingGlow.renderer.material.SetAlpha (0);
		chordA.fadingGlow.renderer.material.SetAlpha (0);
		chordH.fadingGlow.renderer.material.SetAlpha (0);
	}

	public void ToggleOn(Chords.Sounds[] soundsOrder){
		ToggleOff ();

		// Uses chordA's count for every pad. Play skips an index beyond a pad's own array.
		source = Random.Range(0, chordA.audioSources.Length);

		for (int i = 0; i < soundsOrder.Length; i++) {
			Chords.Sounds sound = soundsOrder[i];

			switch(sound){
				case(Chords.Sounds.A):
					// A sound repeated in soundsOrder is activated once. Pause matches no case and
					// adds nothing.
					if (chordA.gameObject.activeSelf) break;
					
					chordA.gameObject.SetActive(true);
					activeList[(int)Chords.Sounds.A] = chordA;
					break;
					
				case(Chords.Sounds.C):
					if (chordC.gameObject.activeSelf) break;
					
					chordC.gameObject.SetActive(true);
					activeList[(int)Chords.Sounds.C] = chordC;
					break;
					
				case(Chords.Sounds.D):
					if (chordD.gameObject.activeSelf) break;
					
					chordD.gameObject.SetActive(true);
					activeList[(int)Chords.Sounds.D] = chordD;
					break;
					
				case(Chords.Sounds.E):
					if (chordE.gameObject.activeSelf) break;
					
					chordE.gameObject.SetActive(true);
					activeList[(int)Chords.Sounds.E] = chordE;
					break;
					
				case(Chords.Sounds.F):
					if (chordF.gameObject.activeSelf) break;
					
					chordF.gameObject.SetActive(true);
					activeList[(int)Chords.Sounds.F] = chordF;
					break;
					
				case(Chords.Sounds.G):
					if (chordG.gameObject.activeSelf) break;
					
					chordG.gameObject.SetActive(true);
					activeList[(int)Chords.Sounds.G] = chordG;
					break;
					
				case(Chords.Sounds.H):
					if (chordH.gameObject.activeSelf) break;
					
					chordH.gameObject.SetActive(true);
					activeList[(int)Chords.Sounds.H] = chordH;
					break;
			}
		}

		SetChordsWidth ();
	}

	/// <summary>
	/// After the nulls are removed, the pads keep their C-to-H order. For 4 pads, widthInterval is
	/// 5.6/4 = 1.4 and the first centre is -2.8 + 0.7 = -2.1, giving centres -2.1, -0.7, 0.7 and
	/// 2.1. Each collider is 0.7 × 1.4 = 0.98 wide, narrower than its pad.
	/// </summary>
	private void SetChordsWidth(){
		for (int i = 0; i < activeList.Count; i++) {
			if (activeList[i] == null){
				activeList.RemoveAt(i);
				i--;
			}
		}

		float totalWidth = 5.6f;

		float initialPosition = -2.8f;
		float widthInterval = totalWidth / activeList.Count;
		float firstPadCenter = initialPosition + widthInterval / 2;

		// Height and depth come from chordA's plane for every pad.
		Vector3 scale = new Vector3 (widthInterval, chordA.plane.transform.localScale.y, chordA.plane.transform.localScale.z);

		foreach (Chords chord in activeList) {
			chord.plane.transform.localScale = scale;
			chord.fadingGlow.transform.localScale = scale;
			chord.constantGlow.transform.localScale = scale;
			chord.particles.startSize = widthInterval;
			Vector3 size = chord.collider.bounds.size;
			size.x = .7f*widthInterval;
			(chord.collider as BoxCollider).size = size;
		}

		Vector3 position = new Vector3 (0, 0, 0);
		for (int i = 0; i < activeList.Count; i++) {
			position.x = firstPadCenter + i*widthInterval;
			activeList[i].transform.localPosition = position;
		}
	}

	public void PlayChord(Chords chord){
		bool result = control.SoundPlayed(chord);

		if (result) 
			chord.Play (source);
		else 
			chord.PlayIncorrect ();
	}

	/// <summary>
	/// When every pad glows it retries 0.25 s later. Otherwise it rerolls a random index until it
	/// lands on a pad that is not glowing.
	/// </summary>
	public void GlowRandomSound(){
		int index = Random.Range (0, activeList.Count);

		bool allGlowing = true;

		foreach (Chords chord in activeList) {
			if (!chord.IsGlowing)
				allGlowing = false;
		}

		if (allGlowing) {
			this.Invoke("GlowRandomSound", 0.25f);
			return;
		}


		while (activeList[index].IsGlowing) {
			index = Random.Range (0, activeList.Count);		
		}

		activeList[index].MakeMeGlow ();
	}


	public void GlowSound(Chords.Sounds sound){
		foreach (Chords chord in activeList) {
			if (chord.sound == sound)
				chord.InstantGlow();
		}
	}

	public void GlowSoundInEndless(Chords.Sounds sound){
		foreach (Chords chord in activeList) {
			if (chord.sound == sound)
				chord.MakeMeGlow();
		}
	}

	public void UnglowAllSounds(){
		foreach (Chords chord in activeList) {
			// StopGlowing clears the flag and any pending StopGlowing and GlowingOver calls, but
			// not a pending ToggleOffLonger or a fade already running.
			chord.Invoke("StopGlowing", 0);
		}
	}
}

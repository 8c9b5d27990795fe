/*
 * Plays the background music at its authored volume scaled by the music volume option. Awake
 * stores the authored volume. Start applies the current option, subscribes to changes and starts
 * playback, and OnDestroy unsubscribes.
 */
using UnityEngine;

public class MMAudio : MonoBehaviour {
    public AudioSource bgm;
    private float initialVolume;

    private void Awake() {
        this.initialVolume = this.bgm.volume;
    }

    private void Start() {
        this.ChangeVolume(Options.musicVolume);
        Options.MusicVolumeChangedEvent += ChangeVolume;
        this.bgm.Play();
    }

    private void OnDestroy() {
        Options.MusicVolumeChangedEvent -= ChangeVolume;
    }

    private void ChangeVolume(float newVolume) {
        // Scales from the authored volume, never the current one, so repeated changes don't
        // compound. For example, 0.8 × 0.5 gives 0.4.
        this.bgm.volume = this.initialVolume * newVolume;
    }
}

/*
 * A slider knob for music or sound volume. The bar's world x range is its position ± half of
 * localScale.x, and a volume from 0 to 1 maps linearly onto it. Button steps change the volume by
 * 0.05 within that range. Dragging puts the knob at the pointer's world x, clamped to the bar, and
 * sets the volume to that fraction of the bar's length. Each change is written to
 * Options.musicVolume or Options.soundVolume.
 */
using UnityEngine;

public class VolumeSlider : MonoBehaviour {

    public bool isMusic;

    float length;
    float currentVolume;
    float startX;
    float endX;

    public Transform sliderBar;

    private Transform indicator;

    private Camera mainCam;

    public void Awake() {
        // Takes the bar's scale as its world width. A bar at x 2 with scale 4 spans 0 to 4.
        this.startX = this.sliderBar.position.x - this.sliderBar.localScale.x / 2;
        this.endX = this.sliderBar.position.x + this.sliderBar.localScale.x / 2;
        this.indicator = this.transform;
        this.length = this.endX - this.startX;
        this.currentVolume = isMusic? Options.musicVolume : Options.soundVolume;
        this.mainCam = Camera.main;
        this.SetIndicatorForCurrentVolume();
    }

    public void ChangeVolume(bool up) {
        // Steps are clamped: 0.98 stepped up gives 1.03, which is clamped to 1.
        this.currentVolume += (up)? 0.05f : -0.05f;
        this.currentVolume = Mathf.Clamp01(currentVolume);
        this.SetIndicatorForCurrentVolume();

        if(isMusic) {
          Options.musicVolume = this.currentVolume;
        } else {
          Options.soundVolume = this.currentVolume;
        } 
    }

    /// <summary>
    /// Does not move the knob, since the drag has already placed it.
    /// </summary>
    private void ChangeVolume(float vol) {
        this.currentVolume = vol;
        if(isMusic) {
          Options.musicVolume = this.currentVolume;
        } else {
          Options.soundVolume = this.currentVolume;
        } 
    }

    private void SetIndicatorForCurrentVolume() {
        this.indicator.SetPositionX(this.currentVolume * length + this.startX);
    }

    private void OnTouchDrag() {
      // Converts the pointer through the main camera, cached in Awake, and keeps it on the bar.
      var x = Mathf.Clamp(this.mainCam.ScreenToWorldPoint(Input.mousePosition).x, this.startX, this.endX);
      this.transform.SetPositionX(x);

      // On a bar from 0 to 4, x = 3 gives a volume of 0.75.
      float perc = (x - this.startX) / (this.endX - this.startX);
      this.ChangeVolume(perc);
    }
}

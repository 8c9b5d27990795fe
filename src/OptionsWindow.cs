/*
 * The options panel. Start sets the two tick boxes from the stored settings, and the toggle
 * methods flip those settings when invoked by name, as Checkbox does with its callbackMethod.
 */
using UnityEngine;

public class OptionsWindow : MonoBehaviour {

    public Checkbox vibrationsCheckbox;
    public Checkbox autoAudioCheckbox;

    void Start () {
      this.vibrationsCheckbox.Init(Options.vibrationsEnabled);
      this.autoAudioCheckbox.Init(Options.wantsAudioConnection);
    }

    private void ToggleVibrations () {
      // Flips the setting from its stored value, not from the tick box, so the two stay matched
      // only while every change goes through the tick box.
      Options.vibrationsEnabled = !Options.vibrationsEnabled;
    }

    private void ToggleAutoAudio () {
      Options.wantsAudioConnection = !Options.wantsAudioConnection;
    }
}

/*
 * A home and away kit switch. Toggle shows or hides both kit previews and the switch button.
 * SwitchAction flips currentVariant, swaps the previews' local x positions and notifies the pane.
 */
using UnityEngine;

public class NationPickUniformVariantPicker : MonoBehaviour {

    public NationPickPane control;
    public Transform home;
    public Transform away;
    public Transform switcher;

    public Nationality.Variant currentVariant;

    public void Toggle(bool enable) {
        this.home.renderer.enabled = enable;
        this.away.renderer.enabled = enable;
        // The switch's renderer and collider are set together, so a hidden switch takes no
        // touches.
        this.switcher.renderer.enabled = 
        this.switcher.collider.enabled = enable;
    }

    private void SwitchAction() {
        // The preview of the newly selected kit moves to x −0.25 and the other to −0.15.
        if (this.currentVariant == Nationality.Variant.Home) {
            this.currentVariant = Nationality.Variant.Away;
            away.SetLocalPositionX(-0.25f);
            home.SetLocalPositionX(-0.15f);
        } else {
            this.currentVariant = Nationality.Variant.Home;
            away.SetLocalPositionX(-0.15f);
            home.SetLocalPositionX(-0.25f);
        }

        this.control.UniformVariantSwitched();
    }
}

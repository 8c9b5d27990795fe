/*
 * A pulsing marker over a chosen flag. Each pulse runs time from 1 down to 0 over about a second:
 * the material alpha follows time and the scale is initialScale × (2 − time), so the marker grows
 * to double size while fading out. It then disables itself and re-enables 0.5 s later for the next
 * pulse. SetPosition moves it and restarts the pulse; Reset only moves it back to its starting
 * position.
 */
using UnityEngine;

public class NationPickIndicator : MonoBehaviour {

    private Vector3 initialScale;
    private Transform tf;
    private Material mat;

    public bool delayed;

    private float time = 1.0f;

    private Vector3 initialPosition;
 
    public bool initialized;

    private void Awake() {
        if (!this.initialized) {
            this.Init();
        }
    }

    public void Init() {
        this.tf = this.transform;
        this.mat = this.renderer.material;
        this.initialPosition = this.tf.position;
        this.initialScale = this.tf.localScale;
        // A delayed marker waits 0.75 s before its first pulse.
        if (delayed) {
            this.enabled = false;
            this.Invoke("Enable", 0.75f);
        }

        this.initialized = true;
    }

    public void Reset() {
        // Only moves the marker; the pulse keeps running.
        this.tf.position = initialPosition;
    }

    public void SetPosition(Vector3 newPos) {

       try{
        if (!this.initialized) {
            this.Init();
        }

        this.tf.SetPositionXY(newPos);
        // Restarting time and cancelling a pending Enable makes the pulse start over at once at
        // the new spot.
        this.time = 1.0f;
        this.CancelInvoke("Enable");
        this.enabled = true;
       } catch {
           Debug.LogWarning("Hack, fix asap");
       }
    }

    private void Enable() {
        // Enable also reactivates the GameObject, not only this component.
        this.gameObject.SetActive(true);
        this.enabled = true;
    }

    private void Update() {
        this.time -= Time.deltaTime;
        // A frame can push time below zero, for example to −0.02. Clamping keeps alpha at 0 and
        // the scale at exactly double.
        if (time < 0.0f) {
            time = 0.0f;
        }

        this.mat.SetAlpha(this.time);
        this.tf.localScale = this.initialScale * (2.0f - this.time);

        if (time <= 0.0f) {
            this.time = 1.0f;
            this.enabled = false;
            this.Invoke("Enable", 0.5f);
        }
    }
}

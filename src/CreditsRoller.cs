/*
 * Scrolls the credits vertically between local y 0 and endY. Dragging adds screen-normalised
 * pointer movement to ySpeed. Update adds ySpeed to the position each frame and clamps it at both
 * ends, where the speed is zeroed. Manual speed is damped until it drops below 0.1, while
 * auto-scroll moves at a constant 0.01 per frame. The component stays disabled, so Update does not
 * run, until a touch or auto-scroll enables it.
 */
using UnityEngine;

public class CreditsRoller : MonoBehaviour {
    public float endY;

    private Vector3 currentPos = Vector3.zero;
    private float ySpeedSleepThreshold = 0.1f;
    private float ySpeed;
    private Transform t;

    private float lastMouseY;
    private bool isHeld;
    private bool isAutoScrolling;

    private float normalizeVert = 1.0f;
    private bool isInitialized;

    void Awake() {
        this.Init();
    }

    private void Init() {
        if (!this.isInitialized) {
            this.enabled = false;
            // Converts pixel movement into a fraction of screen height. On a 1000 px screen, a 100
            // px drag adds 0.1 to ySpeed.
            this.normalizeVert = 1.0f / Screen.height;
            this.t = transform;

            this.isInitialized = true;
        }
    }

    public void Reset() {
        if (!this.isInitialized) {
            this.Init();
        }

        this.ySpeed = 0.0f;
        this.currentPos = Vector3.zero;
        this.t.localPosition = this.currentPos;
        this.enabled = false;
        this.isHeld = false;
        // The roller waits at the top for one second before auto-scrolling starts.
        this.Reinvoke("AutoScroll", 1.0f);
    }

    private void OnTouchDown() {
        this.enabled = true;
        this.isHeld = true;
        this.isAutoScrolling = false;
        // A touch stops auto-scroll, including a pending delayed start, so the finger alone drives
        // the speed.
        this.CancelInvoke("AutoScroll");
        this.lastMouseY = Input.mousePosition.y;
    }

    private void OnTouchDrag() {
        this.ySpeed += (Input.mousePosition.y - this.lastMouseY) * this.normalizeVert;
        this.lastMouseY = Input.mousePosition.y;
    }

    private void OnTouchUp() {
        this.isHeld = false;
        // Release sets the steady auto-scroll speed in place of any drag speed.
        this.AutoScroll();
    }

    private void AutoScroll() {
        this.isAutoScrolling = true;
        this.ySpeed = 0.01f;
        this.enabled = true;
    }

    void Update() {
        this.currentPos.y += this.ySpeed;

        if (this.currentPos.y >= this.endY) {
            this.currentPos.y = endY;
            this.ySpeed = 0.0f;
        } else if (this.currentPos.y <= 0.0f) {
            this.currentPos.y = 0.0f;
            this.ySpeed = 0.0f;
        } else if (!this.isAutoScrolling) {
            // Damping per frame is 0.75 while held and 0.9 otherwise. For example, 0.2 falls to
            // 0.15 and then about 0.11 while held, and is zeroed on the next frame once below 0.1.
            this.ySpeed *= this.isHeld ? 0.75f : 0.9f;

            if (Mathf.Abs(this.ySpeed) < ySpeedSleepThreshold) {
                this.ySpeed = 0.0f;
            }
        }

        this.t.localPosition = this.currentPos;
    }
}

/*
 * Eases Time.timeScale back to 1 from near zero, using the cube of the tangent of an angle that
 * starts at 10 degrees and climbs 0.8 per frame, and stops itself at 45 degrees.
 */
using UnityEngine;

public class TimescaleInterpolator : MonoBehaviour {

    private float currentAngle;

    private bool isInterpolating;

    private void Awake() {
        enabled = false;
    }

    public static TimescaleInterpolator Create() {
        GameObject tsObject = new GameObject("_TimescaleInterpolator");
        return tsObject.AddComponent<TimescaleInterpolator>();
    }

    public void BringTimescaleToNormal() {
        enabled = true;
        isInterpolating = true;
        currentAngle = 10;
    }

    public void Stop() {
        isInterpolating = false;
        enabled = false;
    }

    public void Pause() {
        enabled = false;
    }

    public void Resume() {
        // Only a ramp still in progress is re-enabled; after Stop, Resume does nothing.
        if (isInterpolating) {
            enabled = true;
        }
    }

    private void Update() {
        // The angle grows before use, so the first frame gives tan(10.8°) cubed, about 0.007; tan
        // 45° is 1, reached after 44 frames.
        float t = Mathf.Tan(Mathf.Deg2Rad * (currentAngle += 0.8f));
        
        float timeScale = t*t*t;
        if (currentAngle >= 45 || timeScale >= 1) {
            timeScale = 1f;
            Stop();
        }

        Time.timeScale = timeScale;
    }
}

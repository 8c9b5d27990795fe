/*
 * Plays the penalty taker's idle and kick clips by index and can mirror a remote shooter: the
 * state string carries the clip index and the clip time in milliseconds, and FixedUpdate eases the
 * clip time toward each received value over 0.09 seconds. The component stays disabled until a
 * received state enables it.
 */
using UnityEngine;

public class Shooter : MonoBehaviour {

	public Transform hips;
	
    private Animation anim;

    private string currentAnimName;
    private int currentAnimNum;

    private float interpolationTime;
    private float lastTime;
    private float newTime;

    /// <summary>
    /// Index 0 is idle and 1 the kick; SetAnim and the state strings use these indices.
    /// </summary>
    private string[] animNames = new string[] {
        "idle", "strike_win"
    };

    private void Awake() {
        anim = GetComponent<Animation>();

        foreach (AnimationState state in animation) {
            state.speed = 1.2f;
        }

        SetAnim(0);
    }

    private void SetAnim(int animNum) {
        currentAnimNum = animNum;
        currentAnimName = animNames[currentAnimNum];
    }

    public void PlayKick(bool slowedDown) {
        SetAnim(1);
        anim[currentAnimName].speed = 1.5f;
        anim.Play(currentAnimName);
    }

    public void Reset() {
        enabled = false;
        
        // The kick speed is restored to 1.5 here because StringToState may have set that clip's
        // speed to 0.
        anim[animNames[1]].speed = 1.5f;
        SetAnim(0);

        anim.Play(currentAnimName);
    }

    public void Toggle(bool on) {
        
        if (!on) {
            // Resetting before hiding means the shooter is idle and no longer eased by FixedUpdate
            // when it is shown again.
            Reset();
        }
        
        gameObject.SetActive(on);
    }



    public string StateToString() {
        // Animation parameters
        return currentAnimNum + "." + Mathf.CeilToInt(anim[currentAnimName].time * 1000);
    }

    public void StringToState(string stateString) {
        string[] parameters = stateString.Split('.');
        
        // Animation parameters
        int animNum = int.Parse(parameters[0]);
        // Milliseconds back to seconds, matching the rounding-up in StateToString.
        float time = (float) int.Parse(parameters[1]) / 1000;
        
        if (animNum != currentAnimNum) {
            SetAnim(animNum);

            // Speed 0 leaves the clip time entirely to the interpolation in FixedUpdate.
            anim[currentAnimName].speed = 0;
            anim.Play(currentAnimName);
        }
        
        SetNextTime(time);
    }



    public void SetNextTime(float time) {
        enabled = true;
        interpolationTime = 0.09f;

        lastTime = anim[currentAnimName].time;
        newTime = time;
    }

    public void FixedUpdate() {
        interpolationTime -= Time.fixedDeltaTime;
        if (interpolationTime <= 0) {
            interpolationTime = 0;
        }
        // Same easing as the keeper: t rises from 0 to 1 as the 0.09 s timer runs down, then holds
        // at the received time.
        float t = 1f - (interpolationTime / 0.09f);

        anim[currentAnimName].time = Mathf.Lerp(lastTime, newTime, t);
    }
}

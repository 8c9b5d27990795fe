/*
 * Plays the goalkeeper's dive: from a shot offset it picks one of several catch clips by height
 * and side, and for high dives moves the body along an iTween path. It can also be driven
 * remotely: StateToString packs the clip index, local position and clip time in milliseconds, and
 * StringToState with FixedUpdate ease the keeper toward each received state over 0.09 seconds. The
 * component stays disabled, so FixedUpdate does not run, until a received state enables it; Reset
 * returns everything to the start pose.
 */
using UnityEngine;

public class Keeper : MonoBehaviour {

    private const string START_ANIM = "start_position";
    private const string RIGHT_HIGH_CATCH = "right_high_catch";
    private const string LEFT_HIGH_CATCH = "left_high_catch";
    private const string RIGHT_LONG_CATCH = "right_long_catch";
    private const string LEFT_LONG_CATCH = "left_long_catch";
    private const string CENTRAL_HIGH_CATCH = "central_high_catch";
    private const string CENTRAL_LOW_CATCH = "central_low_catch";
    private const string CENTRAL_STRAIGHT_CATCH = "central_catch";

    public GameControllerPenalty control;
    public Transform hips;

    private Vector3 initialPos;
    private Vector3 shotPos;
    private Vector3[] path;

    public Transform ball;

    /// <summary>
    /// The order matches the KeeperAnim enum, so casting an enum value to int gives the index of
    /// its clip name.
    /// </summary>
    private string[] animNames = new string[] { 
        START_ANIM,
        RIGHT_HIGH_CATCH, LEFT_HIGH_CATCH, 
        RIGHT_LONG_CATCH, LEFT_LONG_CATCH,
        CENTRAL_HIGH_CATCH, CENTRAL_LOW_CATCH, CENTRAL_STRAIGHT_CATCH
    };
    private string currentAnimName = START_ANIM;

    private KeeperAnim currAnim;
    
    /// <summary>
    /// Only the high-dive branch sets these two; they shape the iTween delay and travel time.
    /// </summary>
    private float animDelay;
    private float animCutTime;

    private float averageShotTime;
    
    public bool gotHitByBall;
    public bool moved;
    
    private enum KeeperAnim {
        Start,
        RightHighCatch,
        LeftHighCatch,
        RightLongCatch,
        LeftLongCatch,
        CentralHighCatch,
        CentralLowCatch,
        CentralStraightCatch
    }




    private Transform tf;

    private void Awake() {
        tf = transform;

        // The start position is captured once here and reused by Reset, the dive path start and
        // midPos.
        initialPos = tf.position;
        path = new Vector3[3];
        path[0] = initialPos;
        
        
        foreach (AnimationState state in animation) {
            // Every clip starts at 1.2x speed; each dive then sets its own clip's speed.
            state.speed = 1.2f;
        }

        anim = GetComponent<Animation>();
    }

    private void Start() {
        moved = false;
        enabled = false;
    }

    public void MoveToShotPosition(float x, float y) {
        moved = true;

        // The target is the current position plus the offset, clamped to x in -2.7..2.7 and y in
        // 0..2, keeping the current z.
        shotPos = new Vector3(Mathf.Clamp(transform.position.x + x, -2.7f, 2.7f),
                          Mathf.Clamp(transform.position.y + y, 0, 2f),
                          transform.position.z);
        
        Vector3 midPos = initialPos;
            
        // центральный прыжок
        if (Mathf.Abs(x) < 0.15f) { 
            // The central choice tests the raw offset x, not the clamped position; height then
            // gives high above 0.8, straight above 0, and low only at exactly 0 after clamping.
            if (shotPos.y > 0.8f) {
                currAnim = KeeperAnim.CentralHighCatch;
                currentAnimName = CENTRAL_HIGH_CATCH;
            }
            else if (shotPos.y > 0) {
                currAnim = KeeperAnim.CentralStraightCatch;
                currentAnimName = CENTRAL_STRAIGHT_CATCH;
            }
            else {
                currAnim = KeeperAnim.CentralLowCatch;
                currentAnimName = CENTRAL_LOW_CATCH;
            }
            anim[currentAnimName].speed = 1.2f;
        }
        // быстрый низкий прыжок
        else if (shotPos.y < 0.6f) {
            // Negative x picks the right-hand clip, zero or positive x the left-hand one. Example
            // from x 0: offset (1, 0.3) gives shotPos (1, 0.3), below 0.6, so LeftLongCatch at
            // 1.75x.
            if (shotPos.x < 0) {
                currAnim = KeeperAnim.RightLongCatch;
                currentAnimName = RIGHT_LONG_CATCH;
            }
            else {
                currAnim = KeeperAnim.LeftLongCatch;
                currentAnimName = LEFT_LONG_CATCH;
            }
            anim[currentAnimName].speed = 1.75f;
        }
        // роняет мяч после прыжка
        else { 
            currAnim = (shotPos.x < 0) ? KeeperAnim.RightHighCatch : KeeperAnim.LeftHighCatch;
            if (shotPos.x < 0) {
                currAnim = KeeperAnim.RightHighCatch;
                currentAnimName = RIGHT_HIGH_CATCH;
            }
            else {
                currAnim = KeeperAnim.LeftHighCatch;
                currentAnimName = LEFT_HIGH_CATCH;
            }
            // Example with initialPos.x 0: offset (1.5, 1.2) gives shotPos (1.5, 1.2), shifted to
            // (3.0, 1.0); midPos.x becomes 4.8, so the path runs from the start to shotPos and on
            // to midPos.
            float time = 1.5f;
            animDelay = 0.15f;
            animCutTime = 0.2f;
            shotPos.y -= 0.2f;
            shotPos.x *= 2f;
            midPos.x = (shotPos.x - initialPos.x) * 1.6f + initialPos.x;

            path[1] = shotPos;
            path[2] = midPos;

            // Delay and time are divided by 1.5: 0.15 / 1.5 gives a 0.1 s delay and (1.5 - 0.2) /
            // 1.5 about 0.87 s of travel with sine easing.
            iTween.MoveTo(gameObject, iTween.Hash("path", path, "delay", animDelay / 1.5f, "time", (time - animCutTime)/1.5f, "easetype", iTween.EaseType.easeInOutSine));
            anim[currentAnimName].speed = 1.2f;
        }
        
        PlayAnim();
    }

    private void PlayAnim() {
        // CrossFade blends over 0.1 s from whatever clip is currently playing.
        anim.CrossFade(currentAnimName, 0.1f);
    }
    
    


    private Animation anim;
    private float interpolationTime;
    private float lastTime;
    private float newTime;
    private Vector3 lastPos;
    private Vector3 newPos;
	
    public void Reset() {
        enabled = false;
        gotHitByBall = false;
        
        // Stops any running dive path so it cannot keep moving the keeper after the position is
        // reset.
        iTween.Stop(gameObject);
        CancelInvoke("PlayAnim");

        currAnim = KeeperAnim.Start;
        currentAnimName = START_ANIM;
        animation[currentAnimName].speed = 1.2f;
        animation.Play(currentAnimName);
        
        moved = false;

        tf.position = initialPos;

        newPos = lastPos = initialPos;

        shotPos = Vector3.zero;
    }







    public string StateToString() {
        // Joins the enum index, local position string and clip time rounded up to whole
        // milliseconds with dots; for example 0.4321 s becomes 433.
        return ((int)currAnim) + "." + tf.SerializePositionLocal() + "." + Mathf.CeilToInt(anim[currentAnimName].time * 1000);
    }

    public void StringToState(string stateString) {
        // The parts are read by fixed index: 0 is the clip, 1 the position string and 2 the time.
        string[] parameters = stateString.Split('.');

        int animNum = int.Parse(parameters[0]);
        // Milliseconds back to seconds: 433 becomes 0.433.
        float time = (float) int.Parse(parameters[2]) / 1000;
        
        if (animNum != (int)currAnim) {
            currAnim = (KeeperAnim) animNum;

            currentAnimName = animNames[animNum];
            // A newly received clip is started at speed 0, so its time moves only through the
            // interpolation in FixedUpdate.
            anim[currentAnimName].speed = 0;
            anim.Play(currentAnimName);
        }
        
        SetNextTime(time, parameters[1]);
    }

    public void SetNextTime(float nextTime, string nextPosString) {
        enabled = true;
        // Starts a 0.09 s blend from the current clip time and world position toward the received
        // ones, and enables FixedUpdate.
        interpolationTime = 0.09f;

        lastTime = anim[currentAnimName].time;
        newTime = nextTime;

        Vector3 nextPos = tf.DeserializePositionLocal(nextPosString);
        lastPos = tf.position;
        newPos = nextPos;
    }
	
    public void FixedUpdate() {
        // Example with 0.02 s steps: the timer goes 0.07, 0.05, 0.03, 0.01, then clamps to 0, so t
        // runs 0.22, 0.44, 0.67, 0.89, 1 and then holds at 1.
        interpolationTime -= Time.fixedDeltaTime;
        if (interpolationTime <= 0) {
            interpolationTime = 0;
        }
        float t = 1f - (interpolationTime / 0.09f);

        tf.position = Vector3.Lerp(lastPos, newPos, t);

        anim[currentAnimName].time = Mathf.Lerp(lastTime, newTime, t);
    }
	
}

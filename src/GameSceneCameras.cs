/*
 * Switches which scene camera renders, keeping a single current camera through SwitchToCam, and
 * plays the shooter camera's clips by index. Reset must run before any Enable call, because it
 * makes the stadium camera the current one that the first switch disables. The clip index can be
 * written to a string and read back to sync state.
 */
using UnityEngine;

[System.Serializable]
public class GameSceneCameras {

    public Camera shooterCam;
    public Camera keeperCam;
    public Camera coinFlipCam;
    public Camera matchResultsCam;
    public Camera stadiumCam;
    public Camera challengeCam;

    private Camera currentCam;

    public Animation shooterCamAnim;

    private int currentAnimNum;
    
    /// <summary>
    /// ShooterCamPlay and StringToState index into this array, so valid clip numbers are 0 to 2.
    /// </summary>
    private string[] anims = new string[] {
        "ShooterCam@MoveIn", "ShooterCam@MoveAfterShot", "ShooterCam@GateCloseup"
    };

    public void EnableChallengeCam() {
        SwitchToCam(challengeCam);
    }

    public void EnableShooterCam() {
        SwitchToCam(shooterCam);
    }

    public void EnableKeeperCam() {
        SwitchToCam(keeperCam);
    }

    public void EnableMatchResultsCam() {
        SwitchToCam(matchResultsCam);
    }

    public void EnableCoinFlipCam() {
        SwitchToCam(coinFlipCam);
    }

    private void SwitchToCam(Camera newCam) {
        // The new camera is enabled before the old one is disabled; asking for the camera that is
        // already current changes nothing.
        if (currentCam != newCam) {
            newCam.enabled = true;
            currentCam.enabled = false;
            currentCam = newCam;
        }
    }
    
    public void ShooterCamPlay(int animNum) {
        currentAnimNum = animNum;
        shooterCamAnim.Play(anims[currentAnimNum]);
    }

    public string StateToString() {
        return currentAnimNum.ToString();
    }

    public void StringToState(string stateString) {
        int animNum = int.Parse(stateString);
        // The clip is replayed only when the index changes, so receiving the same state repeatedly
        // does not restart the animation.
        if (currentAnimNum != animNum) {
            currentAnimNum = animNum;
            shooterCamAnim.Play(anims[currentAnimNum]);
        }
    }
    
    /// <summary>
    /// Enables only the stadium camera and records it as current, which sets up the state that
    /// SwitchToCam expects.
    /// </summary>
    public void Reset() {
        stadiumCam.enabled = true;
        shooterCam.enabled = false;
        keeperCam.enabled = false;
        coinFlipCam.enabled = false;
        matchResultsCam.enabled = false;
        challengeCam.enabled = false;
        
        currentCam = stadiumCam;
    }
}

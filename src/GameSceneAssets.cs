/*
 * Holds references to the ball, keeper and shooter inside a scene template and releases them
 * before the template object is destroyed.
 */
using UnityEngine;

public class GameSceneAssets : MonoBehaviour {

    public Ball ball;
    public Keeper keeper;
    public Shooter shooter;

    public void UnpackForPenalty() {
        // Each piece is detached first so that destroying the container does not destroy it too;
        // the challenge variant below also destroys the shooter.
        ball.transform.parent = null;
        keeper.transform.parent = null;
        shooter.transform.parent = null;
        Destroy(gameObject);
    }

    public void UnpackForChallenge() {
        ball.transform.parent = null;
        keeper.transform.parent = null;
        Destroy(shooter.gameObject);
        Destroy(gameObject);
    }
}

/*
 * On Awake starts an iTween loop that scales the object by 0.9 per axis over one second and back.
 */
using UnityEngine;

public class PingPongScale : MonoBehaviour {

    private void Awake() {
        iTween.ScaleBy(gameObject, iTween.Hash("amount", new Vector3(0.9f, 0.9f, 0.9f), "time", 1f, "looptype", iTween.LoopType.pingPong));
    }
}

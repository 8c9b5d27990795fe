/*
 * An empty behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class ChallengePickPane : MonoBehaviour {

    void Start () {
    
    }
    
    void Update () {
    
    }
}

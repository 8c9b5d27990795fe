/*
 * Keeps a flat shadow under each registered object by copying its x and z onto floorY every frame.
 * Objects and shadows are stored in two parallel lists, so the same index links an object to its
 * shadow.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShadowController : MonoBehaviour {

    public List<Transform> shadowedObjects;
    public List<Transform> shadows;
    
	public Transform ballShadow;
	public Transform playerShadow;

    private int shadowNum;
    
	public float floorY;

    /// <summary>
    /// Init runs at most once, from whichever of Start or AddShadow comes first, so shadows added
    /// before Start are not wiped by a later Init.
    /// </summary>
    private bool isInitialized;

    private void Init() {
        shadowNum = 3;
        
        enabled = true;
        
        isInitialized = true;
        shadowedObjects = new List<Transform>();
        shadows = new List<Transform>();
    }

    private void Start() {
        if(!isInitialized) {
            Init();
        }
    }
	
    private void Update() {
        Vector3 objectPos;
	    for (int i = 0; i < shadowNum; i++) {
	        objectPos = shadowedObjects[i].position;
            shadows[i].position = new Vector3(objectPos.x, floorY, objectPos.z);
	    }
    }

    public void AddShadow(Transform tf, bool largeShadow) {
        if(!isInitialized) {
            Init();
        }
        
        shadowedObjects.Add(tf);
        // Large shadows come from the player prefab and small ones from the ball prefab, each
        // parented under this controller.
        Transform shadow = Instantiate(largeShadow ? playerShadow : ballShadow) as Transform;
        shadow.parent = transform;
        shadows.Add(shadow);

        // The per-frame loop count tracks the number of registered objects.
        shadowNum = shadowedObjects.Count;

        enabled = true;
    }

    public void ToggleShadowFor(Transform shadowedObject, bool enable) {
        // An unregistered object gives index -1 and the call does nothing.
        int objectIndex = shadowedObjects.IndexOf(shadowedObject);
        if (objectIndex != -1) {
            shadows[objectIndex].gameObject.SetActive(enable);
        }
    }
}

/*
 * Base class for menu panes. Init caches child colliders and creates objectList. Subclasses add
 * objects and call SerializeData to record them, and call DeserializeData to restore that record
 * after hiding. Show stores three method names and activates the pane, but actions and colliders
 * work only after ShowingFinished, which subclasses schedule when their show animation ends. Hide
 * blocks input at once; subclasses later call HidingFinished, which deactivates the pane and lets
 * MMControl show the pending pane.
 */
using UnityEngine;
using System.Collections.Generic;

public class MMPane : MonoBehaviour {

    public MMControl control;

    /// <summary>
    /// Cached once in Init, so child colliders added later are not toggled.
    /// </summary>
    private Collider[] colliders;

    protected string nextAction;
    protected string previousAction;
    protected string cancelAction;
    /// <summary>
    /// Stays false from Hide until ShowingFinished and blocks all three actions during that time.
    /// </summary>
    protected bool isReadyForAction;

    //override this methods to serialize pane specific state that might get changed while active
    //useful when paramter cancellation needs to be done
    protected List<GameObject> objectList;

    protected string serializedData = string.Empty;

    private void Awake() {
        // Calls the virtual Init, so subclass overrides run on Awake. Overrides call base.Init
        // first, because that is where objectList is created.
        Init();
    }

    public virtual void Init() {
        this.colliders = GetComponentsInChildren<Collider>();
        this.isReadyForAction = false;
        this.objectList = new List<GameObject>();
    }

    protected virtual void SerializeData() {
        // The record is taken when a subclass calls this after filling objectList.
        this.serializedData = Serialization.SerializeObjects(this.objectList);
    }

    protected virtual void DeserializeData() {
        Serialization.DeserializeObjects(this.objectList, this.serializedData);
    }

    private void DisableColliders() {
        this.ToggleColliders(false);
    }

    private void EnableColliders() {
        this.ToggleColliders(true);
    }

    private void ToggleColliders(bool enable) {
        foreach (var collider in colliders) {
            collider.enabled = enable;
        }
    }

    public virtual void Show() {
        // The parameterless Show clears all three names, so the actions do nothing until another
        // Show sets them.
        this.nextAction = null;
        this.previousAction = null;
        this.cancelAction = null;

        this.gameObject.SetActive(true);
    }

    public virtual void Show(string next, string previous, string cancel) {
        this.nextAction = next;
        this.previousAction = previous;
        this.cancelAction = cancel;
        this.gameObject.SetActive(true);
    }

    public virtual void Hide() {
        this.isReadyForAction = false;
        this.DisableColliders();
    }

    protected void NextAction() {
        if (this.isReadyForAction && this.nextAction != null) {
            // The stored name is invoked on the controller with zero delay.
            this.control.Invoke(this.nextAction, 0);
        }
    }

    protected void PreviousAction() {
        if (this.isReadyForAction && this.previousAction != null) {
            this.control.Invoke(this.previousAction, 0);
        }
    }

    public virtual void CancelAction() {
        if (this.isReadyForAction && this.cancelAction != null) {
            this.control.Invoke(this.cancelAction, 0);
        }
    }

    public virtual void ShowingFinished() {
        this.isReadyForAction = true;
        this.EnableColliders();
    }

    public virtual void HidingFinished() {
        // The pane deactivates before notifying the controller, which then shows the pending pane.
        this.gameObject.SetActive(false);
        this.control.CurrentMenuHidingFinished();
    }
}

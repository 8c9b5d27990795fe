/*
 * Reports ball contacts with marked zones through one static event shared by all triggers, passing
 * the zone's type.
 */
using UnityEngine;

public class GameTrigger : MonoBehaviour {

    public enum Type {
        Miss, Gate, Keeper, Goal
    }

    public delegate void TriggerFired(Type type);
    public static event TriggerFired TriggerFiredEvent;

    public Type type;

    protected virtual void OnTriggerEnter(Collider col) {
        // Only objects named exactly Ball fire the event, and nothing happens while no handler is
        // subscribed; trigger and solid-collision contacts are reported the same way.
        if(TriggerFiredEvent != null && col.gameObject.name == "Ball") {
            TriggerFiredEvent(type);
        }
    }

    protected virtual void OnCollisionEnter(Collision col) {
        if (TriggerFiredEvent != null && col.collider.gameObject.name == "Ball") {
            TriggerFiredEvent(type);
        }
    }
}

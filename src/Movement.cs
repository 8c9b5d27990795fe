using UnityEngine;

/// <summary>
/// Starts the motion of a level obstacle once it is placed.
/// </summary>
public delegate void Movement(GameObject obstacle);

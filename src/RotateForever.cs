/*
 * Spins its object by speed degrees each frame, so the rate follows the frame rate.
 */
using UnityEngine;

public class RotateForever : MonoBehaviour
{
	public Vector3 speed;
	
	private Transform tf;
	
	void Awake()
	{
		tf = transform;
	}
	
	void Update() 
	{
		tf.Rotate(speed);
	}
}

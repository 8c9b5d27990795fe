/*
 * Static helpers that parse a numeric string into an enum, interpolate Euler angles per axis and
 * map one array to another.
 */
using UnityEngine;
using System;

public class Helper
{
	public Helper ()
	{
	}
	
	public static T ParseIntToEnum<T> (string numString)
	{
		// Boxes the parsed int and unboxes it as T. This works for int-backed enums and throws
		// InvalidCastException for other T types.
		return (T)((object)int.Parse (numString));	
	}
	
	public static Vector3 RotLerp (Vector3 oldRot, Vector3 newRot, float t)
	{
		float ax = Mathf.LerpAngle (oldRot.x, newRot.x, t);
		float ay = Mathf.LerpAngle (oldRot.y, newRot.y, t);
		float az = Mathf.LerpAngle (oldRot.z, newRot.z, t);
		
		return new Vector3 (ax, ay, az);
	}
	
	public static TOutput[] ConvertAll<TInput,TOutput> (TInput[] array, Converter<TInput, TOutput> converter)
	{
		if (array == null)
			throw new ArgumentNullException ("array");
		if (converter == null)
			throw new ArgumentNullException ("converter");
		
		TOutput[] newArray = new TOutput[array.Length];
		
		for (int i = 0; i < array.Length; i++) {
			newArray [i] = converter (array [i]);
		}
		return newArray;
	}
}

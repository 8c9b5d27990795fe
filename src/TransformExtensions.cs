/*
 * Encodes a transform's local position and rotation as fixed-width text and reads it back, and
 * adds helpers that replace single coordinates. Each position axis becomes a sign and four digits
 * in hundredths, and each Euler angle a sign and three whole-degree digits. SerializeLocal
 * therefore yields 15 + 12 = 27 characters, which DeserializeLocal splits at 15.
 */
using UnityEngine;

public static class TransformExtensions {

	private static int positionCoordLength = 5;
	private static int rotationCoordLength = 4;
	
	public static string SerializePositionLocal( this Transform transform )
	{
		Vector3 pos = transform.localPosition;
		// Rounds up: 1.234 becomes 124, written +0124 and read back as 1.24, while -1.234 becomes
		// -123, written -0123. Fields keep their 5-character width only while each axis stays
		// within ±99.99.
		string serializedPos = Mathf.CeilToInt( pos.x * 100 ).ToPaddedSignedString( positionCoordLength, '0' )	+ 
								Mathf.CeilToInt( pos.y * 100 ).ToPaddedSignedString( positionCoordLength, '0' ) + 
								Mathf.CeilToInt( pos.z * 100 ).ToPaddedSignedString( positionCoordLength, '0' );
		return serializedPos;
	}
	

	public static string SerializeRotationLocal( this Transform transform )
	{
		Vector3 rot = transform.localEulerAngles;
		// localEulerAngles lie between 0 and 360, so rounded-up angles need at most three digits;
		// 359.2 becomes +360.
		string serializedRot = Mathf.CeilToInt( rot.x ).ToPaddedSignedString( rotationCoordLength, '0' ) + 
								Mathf.CeilToInt( rot.y ).ToPaddedSignedString( rotationCoordLength, '0' ) + 
								Mathf.CeilToInt( rot.z ).ToPaddedSignedString( rotationCoordLength, '0' );
		return serializedRot;
	}
	

	public static string SerializeLocal( this Transform transform )
	{
		string serializedTransform = transform.SerializePositionLocal();
		serializedTransform += transform.SerializeRotationLocal();

		return serializedTransform;
	}

	public static Vector3 DeserializePositionLocal( this Transform transform, string serializedPosition )
	{
		Vector3 pos = Vector3.zero;
		// int.Parse accepts the leading sign in text such as -0123, and the 0.01 factor turns
		// hundredths back into units.
		pos.x = 0.01f * int.Parse( serializedPosition.Substring( 0, positionCoordLength ) );
		pos.y = 0.01f * int.Parse( serializedPosition.Substring( positionCoordLength, positionCoordLength ) );	
		pos.z = 0.01f * int.Parse( serializedPosition.Substring( positionCoordLength*2, positionCoordLength ) );
		return pos;
	}

	public static Vector3 DeserializeRotationLocal( this Transform transform, string serializedRotation )
	{
		Vector3 rot = Vector3.zero;
		rot.x = int.Parse( serializedRotation.Substring( 0, rotationCoordLength ) );
		rot.y = int.Parse( serializedRotation.Substring( rotationCoordLength, rotationCoordLength ) );
		rot.z = int.Parse( serializedRotation.Substring( rotationCoordLength*2, rotationCoordLength ) );
		return rot;
	}

	public static void DeserializeLocal( this Transform transform, string serializedTransform )
	{
		int posLength = positionCoordLength*3;

		transform.localPosition = transform.DeserializePositionLocal( serializedTransform.Substring( 0, posLength ) );
		// The rotation part is everything after the first 15 characters, read as three 4-character
		// fields.
		transform.localEulerAngles = transform.DeserializeRotationLocal( serializedTransform.Substring( posLength, serializedTransform.Length - posLength ) );
	}

	public static void SetPositionXY(this Transform transform, float newX, float newY)
	{
		// Keeps the current world z and replaces only x and y.
		transform.position = new Vector3(newX, newY, transform.position.z);
	}

	public static void SetPositionXY(this Transform transform, Vector3 newPos)
	{
		transform.position = new Vector3(newPos.x, newPos.y, transform.position.z);
	}

	public static void SetPositionX( this Transform transform, float newX )
	{
		Vector3 pos = transform.position;
		pos.x = newX;
		transform.position = pos;
	}

	public static void SetLocalPositionX( this Transform transform, float newX )
	{
		Vector3 pos = transform.localPosition;
		pos.x = newX;
		transform.localPosition = pos;
	}

	public static void SetPositionZ( this Transform transform, float newZ )
	{
		Vector3 pos = transform.position;
		pos.z = newZ;
		transform.position = pos;
	}
	
	public static void SetEulerY( this Transform transform, float newY )
	{
		// Edits the local Euler y, unlike SetPositionX and SetPositionZ, which work in world
		// space.
		Vector3 temp = transform.localEulerAngles;
		temp.y = newY;
		transform.localEulerAngles = temp;
	}
}

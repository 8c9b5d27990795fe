/*
 * Changes one part of a material's color by copying the Color struct, editing the copy and
 * assigning it back. Any exception from that is caught and logged as a warning. SetGray keeps the
 * alpha.
 */
using UnityEngine;

public static class MaterialExtensions {

	public static void SetAlpha( this Material material, float newAlpha )
	{
		try 
		{
			Color color = material.color;
			color.a = newAlpha;
			material.color = color;
		}
		catch 
		{
			Debug.LogWarning( "Trying to set alpha on a material without a color property" );
		}
	}

	public static void SetGray( this Material material, float grayScale )
	{
		try 
		{
			Color color = material.color;
			color.r = grayScale;
			color.g = grayScale;
			color.b = grayScale;
			material.color = color;
		}
		catch 
		{
			Debug.LogWarning( "Trying to set color on a material without a color property" );
		}
	}
}

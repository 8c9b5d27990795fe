/*
 * Adds a sign to an int and pads it: 124 at length 5 gives +0124, and -7 at length 4 gives -007.
 */
using UnityEngine;


public static class IntegerExtensions  {
	
	public static string ToPaddedSignedString(this int number, int padLength, char padChar)
	{
		string sign = number >= 0 ? "+" : "-";
		string pad = Mathf.Abs(number).ToString().PadLeft(padLength - 1, padChar);
		
		return sign + pad;
	}
}

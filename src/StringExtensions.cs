using UnityEngine;

public static class StringExtensions {

	// maximum number of symbols in char
	private const ushort asciiCharCeiling = 256;

	// returns a string shortened to the length specified, adding '...' at the end if it needs any shortening
	public static string ShortenTo(this string stringToShorten, int shortenedLength)
	{
		// A shortenedLength below 3 gives a negative Substring length and throws.
		if (shortenedLength >= stringToShorten.Length)
		{
			return stringToShorten;
		}
		else
		{
			return stringToShorten.Substring(0, shortenedLength - 3) + "...";
		}
	}
	
	// converts number encoded in a string to uint
	public static uint NumFromByte( this string byteString )
	{
		uint num = 0;
		uint mult = 1;

		for ( int i = byteString.Length - 1; i >= 0; i-- )
		{
			uint currentChar = byteString[ i ];
			num += currentChar * mult;
			mult *= asciiCharCeiling;
		}

		return num;
	}
}

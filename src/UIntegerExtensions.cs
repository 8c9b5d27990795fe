using UnityEngine;

public static class UIntegerExtensions
{
	// maximum number of symbols in char
	const uint charCeiling = 256;
	
	// character to fill data with by default
	const char nilChar = '\0';
	
	// Converts given number to a byte string
	// Doesn't pad, so the size of string varies depending on how big the number is
	public static string ToByteString( this uint num )
	{
		// Most significant byte first; 0 gives an empty string, not "\0".
		string byteString = string.Empty;
		
		while ( num > 0 )
		{
			byteString = ( ( char )( num % charCeiling ) ) + byteString;
			num /= charCeiling;
		}
		
		return byteString;
	}
	
	// Pads the byte string with nilChars to a length passed in parameter
	// will return a string of a larger length if byte string requires it
	public static string ToPaddedByteString( this uint num, int length )
	{
		// PadLeft never truncates, so numbers needing more than length bytes come back longer.
		return num.ToByteString().PadLeft( length, nilChar );
	}
}

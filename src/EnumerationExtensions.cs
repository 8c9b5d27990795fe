/*
 * Compares enum values as ints. Has tests that every bit of value is set, so 3 has 2, and Is tests
 * equality. Enums that are not int-based fail the unboxing cast and return false.
 */
using System;

public static class EnumerationExtensions {

	public static bool Has<T>(this Enum type, T value)
	{
	    try
	    {
	        return (((int)(object)type & (int)(object)value) == (int)(object)value);
	    }
	    catch
	    {
	        return false;
	    }
	}

	public static bool Is<T>(this Enum type, T value)
	{
	    try
	    {
	        return (int)(object)type == (int)(object)value;
	    }
	    catch
	    {
	        return false;
	    }
	}

	public static string ToIntString( this Enum enumeration )
	{
		return (Convert.ToInt32(enumeration)).ToString();
	}
}

/// <summary>
/// Converts a bool to 1 or 0, as text or as an integer.
/// </summary>
public static class BoolExtensions {

  public static string ToBitString( this bool boolean )
  {
    return boolean ? "1" : "0";
  }
  
  public static int ToBit( this bool boolean )
  {
    return boolean ? 1 : 0;
  }
}

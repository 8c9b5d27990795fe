/// <summary>
/// Two compile-time multiplayer constants: one float and one integer threshold.
/// </summary>
public class MPVars
{
	public const float sendFrequency = 0.09f;
	public const int consecutiveDroppedPacketsForConnectionReset = 10;
}

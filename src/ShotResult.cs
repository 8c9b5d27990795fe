/// <summary>
/// Outcome of a penalty shot, plus the extra-rounds notice.
/// </summary>
public enum ShotResult
{
	Goal,
	Saved,
	Missed,
	Post,
	TieBreaker
}

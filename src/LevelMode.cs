/// <summary>
/// Match modes; LevelController builds chord levels for SimonSays, KeepUp and EndlessMelody.
/// </summary>
public enum LevelMode
{
	Training,
	Tutorial,
	Championship,
	OnlyBallsMode,
	OnlyTimeMode,
	BallsAndTimeMode,
	SimonSays,
	KeepUp,
	EndlessMelody
}

/// <summary>
/// Level obstacle kinds; LevelController places any kind other than Box, Can or Chord as a shield.
/// </summary>
public enum ObstacleType
{
	BigShield,
	MediumShield,
	SmallShield,
	TinyShield,
	Box,
	Can,
	Chord
}

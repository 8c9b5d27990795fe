/// <summary>
/// The three categories an achievement can belong to.
/// </summary>
public enum TypeOfAchievement
{
	Penalty,
	Challenge,
	Other
}

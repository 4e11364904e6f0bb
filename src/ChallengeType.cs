/// <summary>
/// What a stage challenge counts (HeroStatus).
/// </summary>
public enum ChallengeType
{
	SCORE,
	SUNSPHERE,
	PLANTSPORTATION,
	INJURY
}

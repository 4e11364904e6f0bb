/// <summary>
/// What one hero did on the stage, for the challenges: sunspheres collected, plantsportations,
/// and the score value (the hero's steps; the SCORE challenge asks for fewer than its
/// target).
/// </summary>
public class HeroStatus
{
	private int sunsphereCollected;
	private int plantsportationCount;
	private int scoreValue;

	public void AddSunsphereCollected() {
		sunsphereCollected++;
	}

	public int GetSunsphereCollected() {
		return sunsphereCollected;
	}

	public void AddPlantsportation() {
		plantsportationCount++;
	}

	public void AddScoreValue() {
		scoreValue++;
	}

	public int GetChallengeCurrentValue(ChallengeType challengeType) {
		switch (challengeType) {
			case ChallengeType.SCORE:
				return scoreValue;
			case ChallengeType.SUNSPHERE:
				return sunsphereCollected;
			case ChallengeType.PLANTSPORTATION:
				return plantsportationCount;
		}
		return 0;
	}
}

/// <summary>
/// One stage challenge: what it counts, its target, and its texts (localization keys). The info text
/// takes the current value as {0}.
/// </summary>
public class ChallengeData
{
	private ChallengeType challengeType;
	private int targetValue;
	private string descriptionKey;
	private string infoKey;

	public ChallengeData(ChallengeType challengeType, int targetValue, string descriptionKey, string infoKey) {
		this.challengeType = challengeType;
		this.targetValue = targetValue;
		this.descriptionKey = descriptionKey;
		this.infoKey = infoKey;
	}

	public ChallengeType GetChallengeType() {
		return challengeType;
	}

	public int GetTargetValue() {
		return targetValue;
	}

	/// <summary>
	/// The description, with the target as {0}.
	/// </summary>
	public string GetDescription() {
		return string.Format(LocalizationManager.Instance.GetText(descriptionKey), targetValue);
	}

	public string GetInfo() {
		return LocalizationManager.Instance.GetText(infoKey);
	}
}

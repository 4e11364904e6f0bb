using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Per-stage data read from Resources/Config/StageSettingConfig: names, the direction that is up on
/// screen, the mini map's range, the victory camera's rotation, the help parts and the challenges.
/// Texts are localization keys, read in the selected language.
/// </summary>
public class StageSetting
{
	private static StageSetting instance;

	public int stageCount;
	public string[] stageName;
	public Direction[] stageUpDirection;
	/// <summary>
	/// The hero's progress along the stage that maps onto the ends of the mini map.
	/// </summary>
	public Vector2[] miniMapBound;
	public Vector3[] cameraVictoryRotation;
	/// <summary>
	/// Null for a stage without help.
	/// </summary>
	public HelpData[] helpData;
	public int[] challengeCount;
	public ChallengeData[][] challengeData;

	public static StageSetting Instance {
		get {
			if (instance == null) {
				instance = new StageSetting();
				instance.ReadStageSettingConfig();
			}
			return instance;
		}
	}

	/// <summary>
	/// Reads the config again, so names and help follow a changed language.
	/// </summary>
	public void ReadStageSettingConfig() {
		StringReader reader = new StringReader(((TextAsset)Resources.Load("Config/StageSettingConfig")).text);
		List<ChallengeData>[] challengeList = null;
		int stage = -1;
		for (string line = reader.ReadLine(); line != null; line = reader.ReadLine()) {
			if (line.Trim().Length == 0 || line.StartsWith("#")) {
				continue;
			}
			StringTokenizer tokenizer = new StringTokenizer(line, "\t");
			string kind = tokenizer.nextToken();
			if (challengeList == null) {
				stageCount = int.Parse(kind);
				stageName = new string[stageCount];
				stageUpDirection = new Direction[stageCount];
				miniMapBound = new Vector2[stageCount];
				cameraVictoryRotation = new Vector3[stageCount];
				helpData = new HelpData[stageCount];
				challengeCount = new int[stageCount];
				challengeData = new ChallengeData[stageCount][];
				challengeList = new List<ChallengeData>[stageCount];
			} else if (kind.Equals("Stage")) {
				stage++;
				stageName[stage] = LocalizationManager.Instance.GetText(tokenizer.nextToken());
				stageUpDirection[stage] = (Direction)Enum.Parse(typeof(Direction), tokenizer.nextToken());
				miniMapBound[stage] = new Vector2(ParseFloat(tokenizer.nextToken()), ParseFloat(tokenizer.nextToken()));
				cameraVictoryRotation[stage] = new Vector3(ParseFloat(tokenizer.nextToken()), ParseFloat(tokenizer.nextToken()), ParseFloat(tokenizer.nextToken()));
				challengeList[stage] = new List<ChallengeData>();
			} else if (kind.Equals("Help")) {
				if (helpData[stage] == null) {
					helpData[stage] = new HelpData();
				}
				helpData[stage].AddPart(tokenizer.nextToken(), tokenizer.nextToken());
			} else if (kind.Equals("Challenge")) {
				challengeList[stage].Add(new ChallengeData((ChallengeType)Enum.Parse(typeof(ChallengeType), tokenizer.nextToken()), int.Parse(tokenizer.nextToken()), tokenizer.nextToken(), tokenizer.nextToken()));
			}
		}
		for (int i = 0; i < stageCount; i++) {
			challengeData[i] = challengeList[i].ToArray();
			challengeCount[i] = challengeData[i].Length;
		}
	}

	/// <summary>
	/// The help parts of the stages up to and including this one. Stages without help data add
	/// nothing: for example, parts of 2, none and 3 give 5.
	/// </summary>
	public int GetHelpPartCount(int indexStage) {
		int total = 0;
		for (int i = 0; i <= indexStage; i++) {
			if (helpData[i] != null) {
				total += helpData[i].GetPartCount();
			}
		}
		return total;
	}

	private float ParseFloat(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}

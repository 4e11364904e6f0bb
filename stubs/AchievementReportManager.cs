// Stand-in for the game's achievement reports (not the achievements platform): there is no
// platform here, so each check prints itself.
using UnityEngine;

public class AchievementReportManager
{
	private static AchievementReportManager instance;

	public static AchievementReportManager Instance {
		get {
			if (instance == null) {
				instance = new AchievementReportManager();
			}
			return instance;
		}
	}

	public void CheckFreeFall() { Engine.Print("achievement FreeFall"); }
	public void CheckFirstWorldSavior() { Engine.Print("achievement FirstWorldSavior"); }
	public void CheckSecondWorldSavior() { Engine.Print("achievement SecondWorldSavior"); }
	public void CheckIllBeBack(bool isRestart) { Engine.Print("achievement IllBeBack " + isRestart); }
	public void CheckCloseEnough(int miniBlockCount) { Engine.Print("achievement CloseEnough " + miniBlockCount); }
	public void CheckTryinToBeHardcore() { Engine.Print("achievement TryinToBeHardcore"); }
	public void CheckKindaHardcore() { Engine.Print("achievement KindaHardcore"); }
	public void CheckAgileDreamer() { Engine.Print("achievement AgileDreamer"); }
	public void CheckRunningSage() { Engine.Print("achievement RunningSage"); }
}

// Stand-in for the game's online multiplayer service (not the service): there is no multiplayer
// service here, so there is never an opponent, and the player's name is the local default.
public class MultiplayerManager
{
	private static MultiplayerManager instance;

	public static MultiplayerManager Instance {
		get {
			if (instance == null) {
				instance = new MultiplayerManager();
			}
			return instance;
		}
	}

	public bool HasOpponentData() {
		return false;
	}

	public string GetUserName() {
		return "Player";
	}
}

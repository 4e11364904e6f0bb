// Stand-in for an online race in progress (not the service): there is no multiplayer service here,
// so no race is ever running: no headline, never ready, no opponent playing, no win.
public class OnlineMultiplayer
{
	public string ReadHeadline() {
		return null;
	}

	public void ClearHeadline() {
	}

	public bool IsGameReady() {
		return false;
	}

	public bool IsOpponentPlaying() {
		return false;
	}

	public bool DoesPlayerWin() {
		return false;
	}
}

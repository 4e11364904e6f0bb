// Stand-in for the game's cloud save (not a cloud service): there is no cloud service here, so cloud
// save stays off and nothing is uploaded.
public class CloudSaveManager
{
	private static CloudSaveManager instance;

	public bool isCloudSaveEnabled;

	public static CloudSaveManager Instance {
		get {
			if (instance == null) {
				instance = new CloudSaveManager();
			}
			return instance;
		}
	}

	public void SaveToCloud() {
	}
}

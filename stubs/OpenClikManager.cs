// Stand-in for the ad service's manager (not an ad service): there is no ad network here, so no
// manager is ever made (instance stays null) and no ad is requested or shown.
public class OpenClikManager
{
	public enum AdType { BACKBUTTON }

	public static OpenClikManager instance;

	public void Request(AdType adType) {
	}

	public void Show(AdType adType) {
	}
}

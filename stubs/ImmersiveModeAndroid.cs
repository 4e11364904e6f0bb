// Stand-in for the Android navigation-bar helper (not the plug-in): there is no navigation bar here.
public static class ImmersiveModeAndroid
{
	public static void DisableNavUI() { }
}

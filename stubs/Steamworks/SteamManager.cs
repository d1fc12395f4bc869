// Stand-in for the Steamworks.NET sample's SteamManager: the Steam client is running.
public static class SteamManager {
	public static bool Initialized {
		get { return true; }
	}
}

// Stand-in for Steamworks.NET's SteamUser and SteamFriends: one local user, no friends.
namespace Steamworks {
	public static class SteamUser {
		public static CSteamID GetSteamID() {
			return new CSteamID(76561197960265729UL);
		}
	}

	public static class SteamFriends {
		// Host side: the local user's persona name (kept over Engine.Reset).
		public static string PersonaName = "Player";

		public static string GetPersonaName() {
			return PersonaName;
		}

		public static string GetFriendPersonaName(CSteamID steamIDFriend) {
			if (steamIDFriend == SteamUser.GetSteamID()) {
				return PersonaName;
			}
			return "";
		}
	}
}

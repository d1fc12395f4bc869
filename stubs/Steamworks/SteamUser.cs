// Stand-in for Steamworks.NET's SteamUser and SteamFriends: one local user, no friends.
namespace Steamworks {
	public static class SteamUser {
		public static CSteamID GetSteamID() {
			return new CSteamID(76561197960265729UL);
		}
	}

	public static class SteamFriends {
		// The local user's persona name.
		const string PersonaName = "Player";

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

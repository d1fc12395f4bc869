// Stand-in for the Steamworks.NET handles, enums and result structs the game reads.
namespace Steamworks {
	/// <summary>
	/// No ToString here, so a CSteamID prints as its type name; Steamworks.NET prints the id
	/// number.
	/// </summary>
	public struct CSteamID {
		public ulong m_SteamID;

		public CSteamID(ulong id) {
			m_SteamID = id;
		}

		public static bool operator ==(CSteamID a, CSteamID b) {
			return a.m_SteamID == b.m_SteamID;
		}

		public static bool operator !=(CSteamID a, CSteamID b) {
			return a.m_SteamID != b.m_SteamID;
		}
	}

	public struct SteamAPICall_t {
		public ulong m_SteamAPICall;

		public SteamAPICall_t(ulong id) {
			m_SteamAPICall = id;
		}
	}

	public struct SteamLeaderboard_t {
		public ulong m_SteamLeaderboard;

		public SteamLeaderboard_t(ulong id) {
			m_SteamLeaderboard = id;
		}

		public override string ToString() {
			return m_SteamLeaderboard.ToString();
		}
	}

	public struct SteamLeaderboardEntries_t {
		public ulong m_SteamLeaderboardEntries;

		public SteamLeaderboardEntries_t(ulong id) {
			m_SteamLeaderboardEntries = id;
		}
	}

	public enum ELeaderboardDataRequest {
		k_ELeaderboardDataRequestGlobal,
		k_ELeaderboardDataRequestGlobalAroundUser,
		k_ELeaderboardDataRequestFriends
	}

	public enum ELeaderboardUploadScoreMethod {
		/// <summary>
		/// KeepBest is 0 here; in Steamworks it is 1, after None.
		/// </summary>
		k_ELeaderboardUploadScoreMethodKeepBest
	}

	public struct LeaderboardEntry_t {
		public CSteamID m_steamIDUser;
		public int m_nGlobalRank;
		public int m_nScore;
	}

	public struct LeaderboardFindResult_t {
		public const int k_iCallback = 1104;
		public SteamLeaderboard_t m_hSteamLeaderboard;
		public byte m_bLeaderboardFound;
	}

	public struct LeaderboardScoresDownloaded_t {
		public SteamLeaderboardEntries_t m_hSteamLeaderboardEntries;
		public int m_cEntryCount;
	}

	public struct LeaderboardScoreUploaded_t {
		public const int k_iCallback = 1106;
		public byte m_bSuccess;
		public SteamLeaderboard_t m_hSteamLeaderboard;
		public int m_nScore;
		public byte m_bScoreChanged;
		public int m_nGlobalRankNew;
		public int m_nGlobalRankPrevious;
	}

	public struct GameOverlayActivated_t {
		public byte m_bActive;
	}
}

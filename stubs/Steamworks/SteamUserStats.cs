// Stand-in for Steamworks.NET's SteamUserStats: leaderboards and achievements kept in memory.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Steamworks {
	public static class SteamUserStats {
		class Board {
			public string name;
			public Dictionary<ulong, int> best = new Dictionary<ulong, int>();
		}

		// Handle n is boards[n-1].
		static List<Board> boards = new List<Board>();
		static List<LeaderboardEntry_t[]> downloads = new List<LeaderboardEntry_t[]>();
		static HashSet<string> achieved = new HashSet<string>();

		static SteamUserStats() {
			Engine.Resetting += delegate {
				boards.Clear();
				downloads.Clear();
				achieved.Clear();
			};
		}

		static Board Get(SteamLeaderboard_t hSteamLeaderboard) {
			ulong n = hSteamLeaderboard.m_SteamLeaderboard;
			if (n < 1 || n > (ulong)boards.Count) {
				return null;
			}
			return boards[(int)n - 1];
		}

		// Highest score first, global ranks from 1.
		static List<LeaderboardEntry_t> Ranked(Board board) {
			List<LeaderboardEntry_t> rows = new List<LeaderboardEntry_t>();
			foreach (KeyValuePair<ulong, int> score in board.best.OrderByDescending(s => s.Value)) {
				LeaderboardEntry_t entry = new LeaderboardEntry_t();
				entry.m_steamIDUser = new CSteamID(score.Key);
				entry.m_nScore = score.Value;
				entry.m_nGlobalRank = rows.Count + 1;
				rows.Add(entry);
			}
			return rows;
		}

		// 0 when the user has no entry.
		static int RankOf(List<LeaderboardEntry_t> rows, CSteamID user) {
			foreach (LeaderboardEntry_t entry in rows) {
				if (entry.m_steamIDUser == user) {
					return entry.m_nGlobalRank;
				}
			}
			return 0;
		}

		// Finds the board by name, making it on first use; a board without a name is not found.
		public static SteamAPICall_t FindLeaderboard(string pchLeaderboardName) {
			LeaderboardFindResult_t result = new LeaderboardFindResult_t();
			if (pchLeaderboardName != null) {
				int i = boards.FindIndex(b => b.name == pchLeaderboardName);
				// Unlike here, Steamworks' FindLeaderboard answers an unknown name with not found;
				// only FindOrCreateLeaderboard creates a board.
				if (i < 0) {
					Board board = new Board();
					board.name = pchLeaderboardName;
					boards.Add(board);
					i = boards.Count - 1;
				}
				result.m_hSteamLeaderboard = new SteamLeaderboard_t((ulong)(i + 1));
				result.m_bLeaderboardFound = 1;
			}
			return SteamAPI.Queue(result);
		}

		public static string GetLeaderboardName(SteamLeaderboard_t hSteamLeaderboard) {
			Board board = Get(hSteamLeaderboard);
			if (board == null) {
				return "";
			}
			return board.name;
		}

		// KeepBest: the user's stored score changes only when the new one is higher.
		public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount) {
			LeaderboardScoreUploaded_t result = new LeaderboardScoreUploaded_t();
			result.m_hSteamLeaderboard = hSteamLeaderboard;
			result.m_nScore = nScore;
			Board board = Get(hSteamLeaderboard);
			if (board != null) {
				CSteamID me = SteamUser.GetSteamID();
				int old;
				result.m_bSuccess = 1;
				result.m_nGlobalRankPrevious = RankOf(Ranked(board), me);
				if (!board.best.TryGetValue(me.m_SteamID, out old) || nScore > old) {
					board.best[me.m_SteamID] = nScore;
					result.m_bScoreChanged = 1;
				}
				result.m_nGlobalRankNew = RankOf(Ranked(board), me);
			}
			return SteamAPI.Queue(result);
		}

		// Global: ranks start..end. GlobalAroundUser: the user's rank + start .. + end (nothing if he has no
		// entry). Friends: the local user's own entry (he has no friends); the range is not used.
		public static SteamAPICall_t DownloadLeaderboardEntries(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardDataRequest eLeaderboardDataRequest, int nRangeStart, int nRangeEnd) {
			List<LeaderboardEntry_t> rows = new List<LeaderboardEntry_t>();
			Board board = Get(hSteamLeaderboard);
			if (board != null) {
				List<LeaderboardEntry_t> all = Ranked(board);
				CSteamID me = SteamUser.GetSteamID();
				int from = nRangeStart;
				int to = nRangeEnd;
				if (eLeaderboardDataRequest == ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser) {
					int mine = RankOf(all, me);
					from = mine == 0 ? 1 : mine + nRangeStart;
					to = mine == 0 ? 0 : mine + nRangeEnd;
				}
				foreach (LeaderboardEntry_t entry in all) {
					if (eLeaderboardDataRequest == ELeaderboardDataRequest.k_ELeaderboardDataRequestFriends) {
						if (entry.m_steamIDUser == me) {
							rows.Add(entry);
						}
					} else if (entry.m_nGlobalRank >= from && entry.m_nGlobalRank <= to) {
						rows.Add(entry);
					}
				}
			}
			downloads.Add(rows.ToArray());
			LeaderboardScoresDownloaded_t result = new LeaderboardScoresDownloaded_t();
			result.m_hSteamLeaderboardEntries = new SteamLeaderboardEntries_t((ulong)downloads.Count);
			result.m_cEntryCount = rows.Count;
			return SteamAPI.Queue(result);
		}

		public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t hSteamLeaderboardEntries, int index, out LeaderboardEntry_t pLeaderboardEntry, int[] pDetails, int cDetailsMax) {
			// A handle or index out of range throws here instead of Steamworks returning false,
			// and pDetails is never filled.
			pLeaderboardEntry = downloads[(int)hSteamLeaderboardEntries.m_SteamLeaderboardEntries - 1][index];
			return true;
		}

		public static bool GetAchievement(string pchName, out bool pbAchieved) {
			pbAchieved = achieved.Contains(pchName);
			return true;
		}

		/// <summary>
		/// Any name is accepted and true returned here; Steamworks returns false for an achievement
		/// the app does not define or before the user's stats have been received.
		/// </summary>
		public static bool SetAchievement(string pchName) {
			achieved.Add(pchName);
			return true;
		}

		public static bool StoreStats() {
			// Nothing is uploaded and no UserStatsStored_t callback follows here, unlike
			// Steamworks.
			return true;
		}
	}
}

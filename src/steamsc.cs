/*
 * Connects the game to Steam leaderboards: it looks up five boards by name one after another,
 * uploads scores, and fills a leaderboard panel and a next-target label from downloaded entries.
 * OnEnable creates the call-result handlers, Start sends the first lookup, and each found board
 * advances LB_ind so that Update sends the next lookup until all five handles sit in
 * m_SteamLeaderboards. The public methods UploadScore, GetLBData1, GetLBData2 and nextman send
 * requests whose results arrive later, once Update pumps Steam callbacks, in the matching On...
 * handlers. When isOculus is set, OnEnable, Start, Update's callback pump, nextman and UploadScore
 * skip Steam, and nextman takes its target from the local highScore preference.
 */
using UnityEngine;
using System;
using Steamworks;

public class steamsc : MonoBehaviour {
 private SteamLeaderboard_t m_SteamLeaderboard_1;
 private SteamLeaderboard_t m_SteamLeaderboard_2;
 private SteamLeaderboard_t m_SteamLeaderboard_3;
 private SteamLeaderboard_t m_SteamLeaderboard_4;
 private SteamLeaderboard_t m_SteamLeaderboard_5;
 private SteamLeaderboard_t m_SteamLeaderboard_6;


 /// <summary>
 /// Five board handles in LBnames order, filled slot by slot as lookups succeed; GetLBData1,
 /// GetLBData2, UploadScore and nextman index into it, so the matching lookup must have finished
 /// first.
 /// </summary>
 public SteamLeaderboard_t[] m_SteamLeaderboards;
 /// <summary>
 /// Entry handle of the latest download; each handler overwrites it and reads it only within the
 /// same call, so results arriving in any order don't mix.
 /// </summary>
 private SteamLeaderboardEntries_t m_SteamLeaderboardEntries;
 protected Callback<GameOverlayActivated_t> m_GameOverlayActivated;
 private CallResult<LeaderboardScoreUploaded_t>LeaderboardScoreUploaded;
 private CallResult<LeaderboardFindResult_t>LeaderboardFindResult;
 /// <summary>
 /// Each download request has its own CallResult because one CallResult tracks one pending call,
 /// and GetLBData1 has two requests in flight at once.
 /// </summary>
 private CallResult<LeaderboardScoresDownloaded_t>LeaderboardScoresDownloaded1;
 private CallResult<LeaderboardScoresDownloaded_t>LeaderboardScoresDownloaded2;
 private CallResult<LeaderboardScoresDownloaded_t>LeaderboardScoresDownloaded3;
 private CallResult<LeaderboardScoresDownloaded_t>LeaderboardScoresDownloaded4;
 /// <summary>
 /// Set only when the Steam handlers were created, and gates the shutdown in OnApplicationQuit.
 /// </summary>
 private bool isinit;
  public string nameN;
 public     int nextscore;
 /// <summary>
 /// Retry counter for nextman; each wait for the lookup chain adds one, and waiting stops once it
 /// reaches 4.
 /// </summary>
 public int bb;
 public bool isOculus;
 public bool isVR;
 /// <summary>
 /// Number of boards found so far, which is also the LBnames index of the next lookup; only
 /// OnLeaderboardFindResult raises it, from 0 up to 5.
 /// </summary>
 private int LB_ind;
 /// <summary>
 /// Index last requested by Update; when it differs from LB_ind a new lookup is due.
 /// </summary>
 private int indCh;
 private string[] LBnames;
 /// <summary>
 /// 0 formats scores as times through Scotime; any other value shows the raw number.
 /// </summary>
 public int LB_show;
 private string scost;
 private TimeSpan tS;
 private float t = 9999f;

 /// <summary>
 /// Unity runs OnEnable before Start, so the CallResult objects exist when loadLeaderboard_names
 /// calls Set on LeaderboardFindResult. Without Steam they stay null, and Start skips the lookup
 /// because it tests the same condition.
 /// </summary>
 void OnEnable () {
 if (!isOculus) {
   if (SteamManager.Initialized) {
    isinit=true;
    m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);
    LeaderboardScoreUploaded = CallResult<LeaderboardScoreUploaded_t>.Create(OnLeaderboardScoreUploaded);
    LeaderboardFindResult = CallResult<LeaderboardFindResult_t>.Create(OnLeaderboardFindResult);
    LeaderboardScoresDownloaded1 = CallResult<LeaderboardScoresDownloaded_t>.Create(OnLeaderboardScoresDownloaded1);
    LeaderboardScoresDownloaded2 = CallResult<LeaderboardScoresDownloaded_t>.Create(OnLeaderboardScoresDownloaded2);
    LeaderboardScoresDownloaded3 = CallResult<LeaderboardScoresDownloaded_t>.Create(OnLeaderboardScoresDownloaded3);
    LeaderboardScoresDownloaded4 = CallResult<LeaderboardScoresDownloaded_t>.Create(OnLeaderboardScoresDownloaded4);
   } 
  }
 }
 /// <summary>
 /// Steam is shut down only when OnEnable set it up; in a built player the process is then killed
 /// right after the shutdown.
 /// </summary>
 void OnApplicationQuit () {
  if (isinit){
   Debug.Log ("SHUTING DOWN");
   SteamAPI.Shutdown ();
   if (!Application.isEditor) {
    System.Diagnostics.Process.GetCurrentProcess ().Kill ();
   }
  }
 }

  /// <summary>
  /// Writes the player just above the user into the textnext label and sets the countdowner target
  /// to that player's score divided by 1000. nextman asks only for the entry before the user and
  /// the user, so with fewer than two entries the label shows "1. " plus the user's own name and
  /// the target comes from the local highScore.
  /// </summary>
  private void OnLeaderboardScoresDownloaded4 (LeaderboardScoresDownloaded_t pCallback, bool bIOFailure) {
   m_SteamLeaderboardEntries = pCallback.m_hSteamLeaderboardEntries;
   LeaderboardEntry_t leaderboardEntry;

   if (pCallback.m_cEntryCount < 2) {
    GameObject.Find("textnext").GetComponent<UnityEngine.UI.Text>().text="1. "+SteamFriends.GetPersonaName();
    FindObjectOfType<countdowner>().target=PlayerPrefs.GetFloat("highScore",0f)/1000f;
   } else {
    int place = 0;
    // Finds the user's index among the returned entries; if the user is absent, place stays 0.
    for (int index = 0; index < pCallback.m_cEntryCount; index++) {
     SteamUserStats.GetDownloadedLeaderboardEntry (m_SteamLeaderboardEntries, index, out leaderboardEntry, null, 0);
     if (leaderboardEntry.m_steamIDUser == SteamUser.GetSteamID()) {
      place = index;
     }
    }

    // Place 0 means no one precedes the user in this list, so the first entry is shown under rank
    // 1.
    if (place == 0) {
     SteamUserStats.GetDownloadedLeaderboardEntry (m_SteamLeaderboardEntries, 0, out leaderboardEntry, null, 0);
     GameObject.Find("textnext").GetComponent<UnityEngine.UI.Text>().text="1. "+SteamFriends.GetFriendPersonaName(leaderboardEntry.m_steamIDUser);
     FindObjectOfType<countdowner>().target=leaderboardEntry.m_nScore/1000f;
    } else {
     // Otherwise the entry just above is shown with its own global rank: entries ranked 7 (score
     // 45000) and 8 (the user) give place 1, label "7. name" and target 45.
     SteamUserStats.GetDownloadedLeaderboardEntry (m_SteamLeaderboardEntries, place-1, out leaderboardEntry, null, 0);
     GameObject.Find("textnext").GetComponent<UnityEngine.UI.Text>().text=leaderboardEntry.m_nGlobalRank.ToString()+". "+SteamFriends.GetFriendPersonaName(leaderboardEntry.m_steamIDUser);
     FindObjectOfType<countdowner>().target=leaderboardEntry.m_nScore/1000f;
    }
   }
  }
  /// <summary>
  /// Asks for the neighbour above the user on the first board once the lookup chain is far enough;
  /// until then it calls itself again after one second while bb is below 4.
  /// </summary>
  public void nextman () {
   if (isOculus) {
    // On Oculus only the name table is rebuilt and the target falls back to the stored highScore.
    LBnames = new string[6];
    LBnames[0] = "Longest Time";
    LBnames[1] = "Highest Score";
    LBnames[2] = "Zombies Collected";
    LBnames[3] = "Level Reached";
    LBnames[4] = "Escapes Made";
    FindObjectOfType<countdowner>().target=PlayerPrefs.GetFloat("highScore",0f)/1000f;
   } else {
    // indCh above 1 means Update has already asked for the third name, so handle 0 is stored by
    // then.
    if (indCh>1) {
     SteamAPICall_t _SteamAPICall_t = SteamUserStats.DownloadLeaderboardEntries(m_SteamLeaderboards[0], ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser, -1, 0);
     LeaderboardScoresDownloaded4.Set(_SteamAPICall_t);
    } else {
     if (bb<4) {
      bb=bb+1;
      Invoke("nextman",1f);
     }
    }
   }
  }
  void Start () {
   print ("PREINT");
   if (SteamManager.Initialized && !isOculus) {
    print ("INIT1");
    string name=SteamFriends.GetPersonaName();
    loadLeaderboard_names();
    GameObject.Find("textnext").GetComponent<UnityEngine.UI.Text>().text=name;
    // Textsoon is optional and is hidden only if an active object of that name exists.
    if (GameObject.Find("Textsoon")) {
     GameObject.Find("Textsoon").SetActive(false);
    }
   }
   
  }
  /// <summary>
  /// Only the first lookup is sent here; OnLeaderboardFindResult advances LB_ind and Update sends
  /// each later one, so the five lookups run one at a time in LBnames order. The sixth name slot
  /// stays null and is never looked up.
  /// </summary>
  void loadLeaderboard_names () {
   LBnames = new string[6];
   LBnames[0] = "Longest Time";
   LBnames[1] = "Highest Score";
   LBnames[2] = "Zombies Collected";
   LBnames[3] = "Level Reached";
   LBnames[4] = "Escapes Made";
   m_SteamLeaderboards = new SteamLeaderboard_t[5];
   SteamAPICall_t _SteamAPICall_t = SteamUserStats.FindLeaderboard(LBnames[0]);
   LeaderboardFindResult.Set(_SteamAPICall_t);

  }
  /// <summary>
  /// Global view of the ImageLB panel: rows L0 to L11 are hidden, then two downloads refill them,
  /// ranks 1 to 5 into L1 to L5 and the window from two above to two below the user into L7 to L11,
  /// with the user's row also copied to L0. L6 stays hidden as a gap. leaderind must be 0 to 4 with
  /// its lookup done.
  /// </summary>
  public void GetLBData1 (int leaderind) { 
   Transform Esegment=GameObject.Find("3").transform.FindChild("ImageLB");
   Esegment.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().text=SteamUserStats.GetLeaderboardName(m_SteamLeaderboards[leaderind])+" (Global)";
   for (int i = 0; i < 12; i++) {
    Esegment.FindChild("L"+i.ToString()).gameObject.SetActive(false);
   }

   SteamAPICall_t _SteamAPICall_t = SteamUserStats.DownloadLeaderboardEntries(m_SteamLeaderboards[leaderind], ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal, 1, 5);
   LeaderboardScoresDownloaded1.Set(_SteamAPICall_t);
   _SteamAPICall_t = SteamUserStats.DownloadLeaderboardEntries(m_SteamLeaderboards[leaderind], ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser, -2, 2);
   LeaderboardScoresDownloaded2.Set(_SteamAPICall_t);
  }
  /// <summary>
  /// Friends view of the same panel: friend rows go into L1 to L11 and the user's row also into L0.
  /// </summary>
  public void GetLBData2 (int leaderind) { 
   Transform Esegment=GameObject.Find("3").transform.FindChild("ImageLB");
   Esegment.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().text=SteamUserStats.GetLeaderboardName(m_SteamLeaderboards[leaderind])+" (Friends)";
   for (int i = 0; i < 12; i++) {
    Esegment.FindChild("L"+i.ToString()).gameObject.SetActive(false);
   }

   SteamAPICall_t _SteamAPICall_t = SteamUserStats.DownloadLeaderboardEntries(m_SteamLeaderboards[leaderind], ELeaderboardDataRequest.k_ELeaderboardDataRequestFriends, 1, 10);
   LeaderboardScoresDownloaded3.Set(_SteamAPICall_t);
  }
  /// <summary>
  /// KeepBest lets Steam keep the stored score when the new one is not better, so uploading 0 never
  /// lowers a record. Each call re-Sets the single LeaderboardScoreUploaded CallResult, which drops
  /// the earlier pending call, so in a burst only the last result is logged.
  /// </summary>
  public void UploadScore (int score,int Leaderboardin) {
   if (isOculus) {
    LBnames = new string[6];
    LBnames [0] = "Longest Time";
    LBnames [1] = "Highest Score";
    LBnames [2] = "Zombies Collected";
    LBnames [3] = "Level Reached";
    LBnames [4] = "Escapes Made";
   } else {
    SteamAPICall_t _SteamAPICall_t = SteamUserStats.UploadLeaderboardScore (m_SteamLeaderboards [Leaderboardin], ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, score, null, 0);
    LeaderboardScoreUploaded.Set (_SteamAPICall_t);
   }
  }

  // Update is called once per frame
  void Update () {
   // Runs one step of the lookup chain each time a find result has advanced LB_ind, up to the fifth
   // name. indCh records which step has been requested.
   if (indCh != LB_ind && LB_ind < 5) {
    indCh = LB_ind;
    SteamAPICall_t _SteamAPICall_t = SteamUserStats.FindLeaderboard (LBnames [LB_ind]);
    LeaderboardFindResult.Set (_SteamAPICall_t);
   }
   // Delivers completed Steam calls to the On... handlers of this class.
   if (!isOculus) {
   if(SteamManager.Initialized) {
    SteamAPI.RunCallbacks ();
   }
   }
  }

  /// <summary>
  /// Each successful lookup stores the handle in the slot LB_ind points at, then advances LB_ind so
  /// Update requests the next name; on reaching 5, a first run seeds every board once.
  /// </summary>
  private void OnLeaderboardFindResult (LeaderboardFindResult_t pCallback, bool bIOFailure) {
   Debug.Log ("[" + LeaderboardFindResult_t.k_iCallback + " - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);

   if (pCallback.m_bLeaderboardFound != 0) {
    if (LB_ind < 5) {
     LB_ind = LB_ind + 1;
     m_SteamLeaderboards[LB_ind - 1] = pCallback.m_hSteamLeaderboard;
     Debug.Log (LB_ind);
    }
    if (LB_ind == 5) {
     // The key marks that seeding has run; it sends 0 to boards 0, 1, 2 and 4 and 1 to board 3,
     // and KeepBest keeps any better score already stored.
     if (!PlayerPrefs.HasKey ("firsttimescoresonly6")) {
      Debug.Log("a");
     UploadScore (0, 0);
     UploadScore (0, 1);
     UploadScore (0, 2);
     UploadScore (1, 3);
     UploadScore (0, 4);
      PlayerPrefs.SetString("firsttimescoresonly6","a");
     }
    }

   } else {
    // A failed lookup leaves handles unset, so nothing is uploaded or saved until all five are known.
    if (!PlayerPrefs.HasKey ("firsttimescoresonly6") && LB_ind == 5) {
     UploadScore (0, 0);
     UploadScore (0, 1);
     UploadScore (0, 2);
     UploadScore (1, 3);
     UploadScore (0, 4);
     PlayerPrefs.SetString("firsttimescoresonly6","a");
    }
   }
  }
  /// <summary>
  /// Formats milliseconds as minutes, seconds and milliseconds; minutes come from TotalMinutes and
  /// never wrap into hours, so 3723456 gives 62 minutes, 3 seconds and 456 ms, "62:03.456".
  /// </summary>
  private string Scotime(int ms) {
    tS=TimeSpan.FromMilliseconds(ms);
    return string.Format("{0:D2}:{1:D2}.{2:D3}",
      Mathf.FloorToInt((float)tS.TotalMinutes),
      tS.Seconds,
      tS.Milliseconds);
    }
    /// <summary>
    /// Top ranks from GetLBData1: entry i goes to row L(i+1), and the user's entry is also copied
    /// to L0.
    /// </summary>
    private void OnLeaderboardScoresDownloaded1 (LeaderboardScoresDownloaded_t pCallback, bool bIOFailure) {
     m_SteamLeaderboardEntries = pCallback.m_hSteamLeaderboardEntries;
     LeaderboardEntry_t leaderboardEntry;
     Transform Esegment=GameObject.Find("3").transform.FindChild("ImageLB");

      for (int i = 0; i < pCallback.m_cEntryCount; i++) {
       SteamUserStats.GetDownloadedLeaderboardEntry (m_SteamLeaderboardEntries, i, out leaderboardEntry, null, 0);
       if (leaderboardEntry.m_steamIDUser == SteamUser.GetSteamID ()) {
        Esegment.FindChild ("L0").gameObject.SetActive (true);
        Esegment.FindChild ("L0").GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = leaderboardEntry.m_nGlobalRank.ToString ();
        Esegment.FindChild ("L0").GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = SteamFriends.GetFriendPersonaName (leaderboardEntry.m_steamIDUser);
        if (LB_show == 0) {
         Esegment.FindChild ("L0").GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = Scotime (leaderboardEntry.m_nScore);

        } else {
         Esegment.FindChild ("L0").GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = leaderboardEntry.m_nScore.ToString ();
        }

       }
       // Every entry, the user's included, also gets its own numbered row, so a top-five user
       // appears twice.
       Esegment.FindChild ("L" + (i + 1).ToString ()).gameObject.SetActive (true);
       Esegment.FindChild ("L" + (i + 1).ToString ()).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = leaderboardEntry.m_nGlobalRank.ToString ();
       Esegment.FindChild ("L" + (i + 1).ToString ()).GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = SteamFriends.GetFriendPersonaName (leaderboardEntry.m_steamIDUser);
       if (LB_show == 0) {

        Esegment.FindChild ("L" + (i + 1).ToString ()).GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = Scotime (leaderboardEntry.m_nScore);
       } else {
        Esegment.FindChild ("L" + (i + 1).ToString ()).GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = leaderboardEntry.m_nScore.ToString ();
       }
      }
    }
    /// <summary>
    /// Around-user window from GetLBData1: entry i goes to L(i+7), so its at most five entries fill
    /// L7 to L11.
    /// </summary>
    private void OnLeaderboardScoresDownloaded2 (LeaderboardScoresDownloaded_t pCallback, bool bIOFailure) {
     m_SteamLeaderboardEntries = pCallback.m_hSteamLeaderboardEntries;
     LeaderboardEntry_t leaderboardEntry;
     Transform Esegment=GameObject.Find("3").transform.FindChild("ImageLB");
     for (int i = 0; i < pCallback.m_cEntryCount; i++) {
      SteamUserStats.GetDownloadedLeaderboardEntry (m_SteamLeaderboardEntries, i, out leaderboardEntry, null, 0);
      if (leaderboardEntry.m_steamIDUser == SteamUser.GetSteamID ()) {
       Esegment.FindChild ("L0").gameObject.SetActive (true);
       Esegment.FindChild ("L0").GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = leaderboardEntry.m_nGlobalRank.ToString ();
       Esegment.FindChild ("L0").GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = SteamFriends.GetFriendPersonaName (leaderboardEntry.m_steamIDUser);
       if (LB_show == 0) {
        Esegment.FindChild ("L0").GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = Scotime (leaderboardEntry.m_nScore);
       } else {
        Esegment.FindChild ("L0").GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = leaderboardEntry.m_nScore.ToString ();
       }
      
      }
      Esegment.FindChild ("L" + (i + 7).ToString ()).gameObject.SetActive (true);
      Esegment.FindChild ("L" + (i + 7).ToString ()).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = leaderboardEntry.m_nGlobalRank.ToString ();
      Esegment.FindChild ("L" + (i + 7).ToString ()).GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = SteamFriends.GetFriendPersonaName (leaderboardEntry.m_steamIDUser);
      if (LB_show == 0) {
       Esegment.FindChild ("L" + (i + 7).ToString ()).GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = Scotime (leaderboardEntry.m_nScore);
      } else {

       Esegment.FindChild ("L" + (i + 7).ToString ()).GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = leaderboardEntry.m_nScore.ToString ();
      }
     }
    }
    /// <summary>
    /// Friends list from GetLBData2: entry i goes to L(i+1), and L0 again repeats the user.
    /// </summary>
    private void OnLeaderboardScoresDownloaded3 (LeaderboardScoresDownloaded_t pCallback, bool bIOFailure) {
     m_SteamLeaderboardEntries = pCallback.m_hSteamLeaderboardEntries;
     LeaderboardEntry_t leaderboardEntry;
     Transform Esegment=GameObject.Find("3").transform.FindChild("ImageLB");
     for (int i = 0; i < pCallback.m_cEntryCount; i++) {
      SteamUserStats.GetDownloadedLeaderboardEntry (m_SteamLeaderboardEntries, i, out leaderboardEntry, null, 0);
      if (leaderboardEntry.m_steamIDUser == SteamUser.GetSteamID ()) {
       Esegment.FindChild ("L0").gameObject.SetActive (true);
       Esegment.FindChild ("L0").GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = leaderboardEntry.m_nGlobalRank.ToString ();
       Esegment.FindChild ("L0").GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = SteamFriends.GetFriendPersonaName (leaderboardEntry.m_steamIDUser);
       if (LB_show == 0) {
        Esegment.FindChild ("L0").GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = Scotime (leaderboardEntry.m_nScore);
       } else {
        Esegment.FindChild ("L0").GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = leaderboardEntry.m_nScore.ToString ();
       }
      }
      // Steam returns every friend whatever the range; the rows end at L11.
      if (i >= 11) {
       continue;
      }
      Esegment.FindChild ("L" + (i + 1).ToString ()).gameObject.SetActive (true);
      Esegment.FindChild ("L" + (i + 1).ToString ()).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = leaderboardEntry.m_nGlobalRank.ToString ();
      Esegment.FindChild ("L" + (i + 1).ToString ()).GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = SteamFriends.GetFriendPersonaName (leaderboardEntry.m_steamIDUser);
      if (LB_show == 0) {
       Esegment.FindChild ("L" + (i + 1).ToString ()).GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = Scotime (leaderboardEntry.m_nScore);
      } else {
       Esegment.FindChild ("L" + (i + 1).ToString ()).GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = leaderboardEntry.m_nScore.ToString ();
      }
     }
    }

    /// <summary>
    /// Only logs the outcome; the success flag and rank change are not acted on.
    /// </summary>
    private void OnLeaderboardScoreUploaded (LeaderboardScoreUploaded_t pCallback, bool bIOFailure) {
     Debug.Log ("[" + LeaderboardScoreUploaded_t.k_iCallback + " - LeaderboardScoreUploaded] - " + pCallback.m_bSuccess + " -- " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_nScore + " -- " + pCallback.m_bScoreChanged + " -- " + pCallback.m_nGlobalRankNew + " -- " + pCallback.m_nGlobalRankPrevious);
    }
    /// <summary>
    /// Opening and closing the overlay both send the same "pause" request to the first menuman
    /// found.
    /// </summary>
    private void OnGameOverlayActivated (GameOverlayActivated_t pCallback) { 

     if (pCallback.m_bActive != 0) {
     FindObjectOfType<menuman>().handleb("pause");
      Debug.Log ("Steam Overlay has been activated");
     } else {
      FindObjectOfType<menuman>().handleb("pause");
      Debug.Log ("Steam Overlay has been closed");
     }
    }
   }

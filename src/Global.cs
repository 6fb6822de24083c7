/*
 * Static fields that last across scene loads: mode, level, flags, option switches and two
 * hi-scores. ReadData and SaveData move the hi-scores to and from PlayerPrefs, with 0 when nothing
 * was saved.
 */
using UnityEngine;

/// <summary>
/// State shared by the scenes, and the saved hi-scores.
/// </summary>
public static class Global {

  public static int  m_gameMode;      // 0 game 1, 1 game 2
  public static int  m_gameLevel;     // 0 training, 1-5, 6 bonus, 7 swarm

  public static int  m_hiScore;
  public static int  m_hiScore2;

  public static int  m_adsCount = 5;  // rounds until the ads scene
  public static bool m_bPause;
  public static bool m_bHalt;
  public static bool m_bGameOver;
  public static bool m_bTipOk;
  public static int  m_maxLive = 3;
  public static int  m_experience;
  public static bool m_bMusicOn = true;
  public static bool m_bSoundOn = true;

  /// <summary>
  /// These ids are indexed by gameMode, so a mode other than 0 or 1 throws.
  /// </summary>
  private static string[] m_leaderboardIds = new string[] { "game1", "game2" };

  public static void ReadData()
  {
    m_hiScore  = PlayerPrefs.GetInt("hiScore", 0);
    m_hiScore2 = PlayerPrefs.GetInt("hiScore2", 0);
  }

  public static void SaveData()
  {
    PlayerPrefs.SetInt("hiScore", m_hiScore);
    PlayerPrefs.SetInt("hiScore2", m_hiScore2);
    PlayerPrefs.Save();
  }

  public static void GPG_PostScoreToLeaderboard( int score, int gameMode )
  {
    // If the player is not signed in, no score is sent and no result is logged.
    if( !Social.localUser.authenticated )
      return;

    Social.ReportScore(score, m_leaderboardIds[gameMode], (bool success) => {
      Debug.Log("ReportScore=" + success);
    });
  }
}

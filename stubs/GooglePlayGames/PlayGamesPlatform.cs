// Stand-in for the Google Play Games sign-in and leaderboard service (not the service itself):
// sign-in succeeds unless the setting PLAYGAMES_SIGNIN is "refuse"; posted scores are kept per
// leaderboard in memory, the best one each, and the leaderboard screen prints them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

        bool m_bAuthenticated;
        readonly SortedDictionary<string, long> m_scores = new SortedDictionary<string, long>();

        public static void Activate() { Social.Active = Instance; }

        public void SignOut() { m_bAuthenticated = false; }

        public ILocalUser localUser { get { return this; } }

        public bool authenticated { get { return m_bAuthenticated; } }

        public void Authenticate(Action<bool> callback)
        {
            m_bAuthenticated = Environment.GetEnvironmentVariable("PLAYGAMES_SIGNIN") != "refuse";
            callback(m_bAuthenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (m_bAuthenticated && (!m_scores.ContainsKey(board) || m_scores[board] < score)) m_scores[board] = score;
            callback(m_bAuthenticated);
        }

        public void ShowLeaderboardUI()
        {
            foreach (var kv in m_scores) Console.WriteLine("leaderboard " + kv.Key + ": " + kv.Value);
        }
    }
}

// Stand-in for the Unity engine's application, input, log, saved settings and social services (not
// the engine itself). It stands in for the Android device the game is built for. The host feeds the
// input for each frame; PlayerPrefs are kept in a file (PLAYERPREFS_FILE, else PlayerPrefs.txt).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { Android, IPhonePlayer }

    public enum KeyCode { Home, Escape, Menu }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        // The host loads the scene once the frame is over.
        public static void LoadLevel(string name) { Engine.s_levelToLoad = name; }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static Vector3 acceleration = new Vector3(0, 0, -1);

        // Set by the host for one frame.
        public static bool s_buttonDown, s_buttonUp;
        public static KeyCode? s_key;

        public static bool GetMouseButtonDown(int button) { return s_buttonDown; }
        public static bool GetMouseButtonUp(int button) { return s_buttonUp; }
        public static bool GetKeyDown(KeyCode key) { return s_key == key; }

        internal static void EndFrame()
        {
            s_buttonDown = s_buttonUp = false;
            s_key = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

        static Dictionary<string, string> Read()
        {
            var prefs = new Dictionary<string, string>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                    if (line.Contains('=')) prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return prefs;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString();
            var lines = new List<string>();
            foreach (var kv in prefs) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(FilePath, lines);
        }

        // SetInt writes at once.
        public static void Save() { }
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }

    public static class Social
    {
        // Until a platform is activated: one that never signs in.
        public static ISocialPlatform Active = new NoPlatform();

        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }

        class NoPlatform : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser { get { return this; } }
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback) { callback(false); }
            public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
            public void ShowLeaderboardUI() { Console.WriteLine("leaderboard: no social platform"); }
        }
    }
}

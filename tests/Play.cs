using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene through the host with fresh saved data and reads what it prints and shows.
public class Play
{
    readonly StringWriter m_out = new StringWriter();

    public Play(string choice, int level = 1, bool bFreshPrefs = true)
    {
        string prefs = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
        if (bFreshPrefs) File.Delete(prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Environment.SetEnvironmentVariable("PLAYGAMES_SIGNIN", null);
        PlayGamesPlatform.Instance.SignOut();
        ((System.Collections.IDictionary)typeof(PlayGamesPlatform).GetField("m_scores", System.Reflection.BindingFlags.NonPublic
            | System.Reflection.BindingFlags.Instance).GetValue(PlayGamesPlatform.Instance)).Clear();
        Social.Active = PlayGamesPlatform.Instance;
        Global.m_gameLevel = level;
        Global.m_adsCount = 5;
        Global.m_bMusicOn = Global.m_bSoundOn = true;
        UnityEngine.Random.seed = 7;
        Console.SetOut(m_out);
        Host.Start(choice);
    }

    // A round under way, two seconds after the start.
    public static Play Started(string choice)
    {
        var play = new Play(choice);
        play.Do("wait 2");
        return play;
    }

    public string Output { get { return m_out.ToString(); } }

    // What the commands print.
    public string Do(params string[] lines)
    {
        int start = m_out.GetStringBuilder().Length;
        foreach (string line in lines) Host.Command(line);
        return m_out.ToString().Substring(start);
    }

    public List<string> Screen { get { return Host.Screen(); } }

    public bool Shows(string sprite) { return Screen.Any(l => l.Split(' ')[1] == sprite); }

    public int Number(string name)
    {
        string digits = string.Concat(Screen.Where(l => l.StartsWith(name + "/Digit")).Select(l => l.Split(' ')[1]));
        return digits == "" ? -1 : int.Parse(digits);
    }

    public int Score { get { return Number("Score"); } }

    public int Lives { get { return int.Parse(Screen.First(l => l.StartsWith("Lives ")).Split(' ')[1].Substring(5)); } }

    public Hole[] Holes { get { return Engine.s_objects.Select(o => o.GetComponent<Hole>()).Where(h => h != null).ToArray(); } }

    // Deals a creature into an empty hole, as MainGame does, and waits until it is up.
    public Hole Deal(int roleType)
    {
        Hole hole = Holes.First(h => h.m_roleType == 0);
        hole.SetRoleType(roleType);
        while (hole.m_holeState != Hole.eHoleState.WaitTouch) Host.Frame();
        return hole;
    }

    // A touch on the hole's creature, and what a tenth of a second after it prints.
    public string Touch(string how, Hole hole)
    {
        return Do(how + " " + Pos(hole.transform.position.x) + " " + Pos(hole.transform.position.y), "wait 0.1");
    }

    static string Pos(float f) { return f.ToString(System.Globalization.CultureInfo.InvariantCulture); }

    // A player who deals with whatever is up: taps what a swipe never pulls out and game 2's moles,
    // pulls the rest.
    public void DealWithAll(Func<bool> until, float seconds = 300)
    {
        for (float t = 0; t < seconds && !until(); t += 0.1f)
        {
            Hole hole = Holes.FirstOrDefault(h => h.m_holeState == Hole.eHoleState.WaitTouch);
            if (hole == null) { Do("wait 0.1"); continue; }
            bool bTap = hole.m_swipeUpCount == -1 || (Global.m_gameMode == 1 && hole.m_roleType == 8);
            Touch(bTap ? "tap" : "swipe", hole);
        }
    }
}

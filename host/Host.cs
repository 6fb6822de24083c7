// The example host: does the Unity engine's host part for the game's scripts and no more. It builds
// the Title, Game and Leaderboard scenes (Scenes.cs), runs frames, takes typed lines and prints what
// the screen shows. The ad service's scene, UnityAds, is not rebuilt: a plain stand-in here says an
// ad was shown and loads the Game scene again.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Host
{
    public static bool s_bEnded;

    // dotnet run -- [title|game1|game2|leaderboard [seed]], then one command a line.
    public static void Main(string[] args)
    {
        if (args.Length > 1) UnityEngine.Random.seed = int.Parse(args[1]);
        Start(args.Length > 0 ? args[0] : "title");

        string line;
        while (!s_bEnded && (line = Console.ReadLine()) != null) Command(line);
    }

    // The title scene, or one of its choices: game 1, game 2 or the leaderboard.
    public static void Start(string choice)
    {
        s_bEnded = false;
        Global.m_gameMode = choice == "game2" ? 1 : 0;
        LoadLevel(choice == "title" ? "Title" : choice == "leaderboard" ? "Leaderboard" : "Game");
    }

    static void LoadLevel(string name)
    {
        Engine.NewScene();
        switch (name)
        {
        case "Title": Scenes.BuildTitle(); break;
        case "Game": Scenes.BuildGame(); break;
        case "Leaderboard": Scenes.BuildLeaderboard(); break;
        case "UnityAds":
            Console.WriteLine("scene UnityAds (stand-in): an ad was shown");
            LoadLevel("Game");
            return;
        default:
            Console.WriteLine("scene " + name + " is not in this code: the run ends");
            s_bEnded = true;
            return;
        }
        Console.WriteLine("scene " + name);
        Engine.Awake();
    }

    public static void Frame()
    {
        if (s_bEnded) return;
        Engine.Frame();
        if (Engine.s_levelToLoad != null) LoadLevel(Engine.s_levelToLoad);
    }

    public static void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0] + w.Length)
        {
        case "tap3":
        case "swipe3":
            Touch(Number(w[1]), Number(w[2]), w[0] == "swipe");
            break;
        case "shake2":
            // Two g of acceleration back and forth, then the device at rest again.
            for (float t = 0; t < Number(w[1]); t += Time.deltaTime)
            {
                Input.acceleration = new Vector3(t % 0.1f < 0.05f ? 3 : -3, 0, -1);
                Frame();
            }
            Input.acceleration = new Vector3(0, 0, -1);
            Frame();
            break;
        case "key2":
            Input.s_key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
            Frame();
            break;
        case "wait2":
            for (float t = 0; t < Number(w[1]) - 0.001f; t += Time.deltaTime) Frame();
            break;
        case "screen1":
            PrintScreen();
            break;
        default:
            Console.WriteLine("commands: tap X Y, swipe X Y, shake SECONDS, key Home|Escape|Menu, wait SECONDS, screen");
            break;
        }
    }

    static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    // A touch at a world point as the screen shows it: down, then up there or one unit higher, then
    // a frame for the scripts to act on it.
    static void Touch(float x, float y, bool bSwipe)
    {
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
        Input.s_buttonDown = true;
        Frame();
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, bSwipe ? y + 1 : y, 0));
        Input.s_buttonUp = true;
        Frame();
        Frame();
    }

    // Each sprite drawn, from the back: object, sprite, position.
    public static List<string> Screen()
    {
        var drawn = new List<SpriteRenderer>();
        foreach (GameObject go in Engine.s_objects)
        {
            SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
            if (go.activeInHierarchy && sr != null && sr.enabled && sr.sprite != null) drawn.Add(sr);
        }
        var lines = new List<string>();
        foreach (SpriteRenderer sr in drawn.FindAll(s => s.sortingOrder <= 0)) lines.Add(Line(sr));
        foreach (SpriteRenderer sr in drawn.FindAll(s => s.sortingOrder > 0)) lines.Add(Line(sr));
        return lines;
    }

    static void PrintScreen()
    {
        foreach (string line in Screen()) Console.WriteLine("  " + line);
    }

    static string Line(SpriteRenderer sr)
    {
        Transform t = sr.transform;
        string name = t.root == t ? t.gameObject.name : t.root.gameObject.name + "/" + t.gameObject.name;
        return name + " " + sr.sprite.name + " " + t.position.x.ToString("0.00", CultureInfo.InvariantCulture)
            + " " + t.position.y.ToString("0.00", CultureInfo.InvariantCulture);
    }
}

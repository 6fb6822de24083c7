// The example host's scenes: the objects, components and inspector fields that the Title, Game and
// Leaderboard scene files would hold, built in code, with blank placeholder sprites named for what
// they show (digits as their digit).
using UnityEngine;

/// <summary>
/// Makes one new Sprite per name, in the given order, so index i of the result is names[i]. Two
/// calls with the same name give two separate sprites that share only the name, and the name is all
/// Host.Screen prints.
/// </summary>
public static class Scenes
{
    static Sprite[] Sprites(params string[] names)
    {
        var sprites = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++) sprites[i] = new Sprite(names[i], 2.0f, 0.8f);
        return sprites;
    }

    /// <summary>
    /// Every object made here gets a SpriteRenderer, even with no sprite. Host.Screen skips it
    /// while the sprite is null or the renderer is off, so bShown false makes an object that stays
    /// hidden until a script shows it.
    /// </summary>
    static GameObject Make(string name, float x, float y, Sprite sprite = null, bool bShown = true, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.position = new Vector3(x, y, 0);
        SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
        sr.sprite = sprite;
        sr.enabled = bShown;
        return go;
    }

    /// <summary>
    /// Returns the same object, so a Make or MakeNumbers call can be wrapped inline and still
    /// assigned or given components.
    /// </summary>
    static GameObject Prefab(GameObject go)
    {
        Engine.MakePrefab(go);
        return go;
    }

    static void MakeCamera()
    {
        // At z -10 the camera sits in front of the sprites at z 0. CameraRemote stores this
        // position in Start as the place it zooms from and returns to.
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
    }

    // The sheet that holes, snakes and bites share: see ROLECTRLCODE.
    static Sprite[] RoleSheet()
    {
        string[] roles = { "daikon", "bigDaikon", "item", "gloveItem", "cactus", "bigCactus", "bomb", "mole", "goldenDaikon", "longDaikon", "hugeDaikon", "goldMole" };
        string[] poses = { "", "Hit", "Strain", "Out" };
        var names = new string[100];
        // The first 48 entries are the twelve roles in four poses each. For i 5, 5 / 4 is 1 and 5
        // % 4 is 1, which gives bigDaikonHit. Entries from 48 on start as blank.
        for (int i = 0; i < names.Length; i++) names[i] = i < 48 ? roles[i / 4] + poses[i % 4] : "blank";
        string[] extras = { "bombBurning", "moleScratch", "snake", "snake2", "goldenSad", "goldenHeal" };
        // The extras fill entries 48 to 53, and the three lines below overwrite single blank
        // entries. CodeAnimation's SPRITE code picks m_sprites by index, so these places matter.
        for (int i = 0; i < extras.Length; i++) names[48 + i] = extras[i];
        names[59] = "eyeDown";
        names[81] = "eyeSmile";
        names[98] = "emptyHole";
        return Sprites(names);
    }

    static Numbers MakeNumbers(string name, float x, float y, int digitCount, string icon, params string[] icons)
    {
        // The root sits at (x, y) with no sprite. Digits go 0.3 apart to the right and the icon
        // 0.5 to the left, so Score at x -1.6 has digits from -1.6 to 0.5 and its icon at -2.1.
        GameObject root = Make(name, x, y);
        var digits = new GameObject[digitCount];
        for (int i = 0; i < digitCount; i++) digits[i] = Make("Digit" + i, x + 0.3f * i, y, null, true, root);
        Numbers numbers = root.AddComponent<Numbers>();
        numbers.m_spriteNumbers = Sprites("0", "1", "2", "3", "4", "5", "6", "7", "8", "9");
        numbers.m_spriteObjects = digits;
        // icon is the one shown at build and the rest go to m_spriteIcons. With none given, as for
        // PlusScore, this is an empty array.
        numbers.m_spriteIcons = Sprites(icons);
        numbers.m_scoreIcon = Make("Icon", x - 0.5f, y, Sprites(icon)[0], true, root);
        return numbers;
    }

    // A menu: its title, its first button and the Main button, over the dark screen. Each sprite is
    // named as its object, in lower camel case.
    static GameObject MakeMenu(string name, params string[] children)
    {
        GameObject menu = Make(name, 0, 0);
        for (int i = 0; i < children.Length; i++)
        {
            GameObject child = Make(children[i], 0, 0, Sprites(char.ToLower(children[i][0]) + children[i].Substring(1))[0], true, menu);
            // Children sit at y 1.5, 0 and -1.2 by index, so a fourth child would throw. Buttons
            // get z -5 because CheckInput gives a touch to the collider with the lowest z.
            child.transform.position = new Vector3(0, new[] { 1.5f, 0, -1.2f }[i], i == 0 ? 0 : -5);
            // Host.Screen lists renderers with a sorting order above 0 after the rest, so menu
            // sprites come last.
            child.GetComponent<SpriteRenderer>().sortingOrder = 101;
            if (i > 0) child.AddComponent<BoxCollider2D>();
        }
        // Needs a child named Main, or Find returns null and this line throws. Every caller passes
        // Main last.
        menu.transform.Find("Main").gameObject.AddComponent<MenuItemMain>();
        return menu;
    }

    // The title's menu items, from the top, each sending its number to MainTitle at their root.
    public static void BuildTitle()
    {
        MakeCamera();
        Music music = new GameObject("Music").AddComponent<Music>();
        SoundEffects soundEffects = new GameObject("SoundEffects").AddComponent<SoundEffects>();
        GameObject title = Make("MainTitle", 0, 0);
        MainTitle mainTitle = title.AddComponent<MainTitle>();
        // CheckInput sends OnScreenTouch to its own object, so a touch that misses every item goes
        // to the object that holds MainTitle.
        title.AddComponent<CheckInput>();
        mainTitle.m_music = music;
        mainTitle.m_soundEffects = soundEffects;
        string[] items = { "Game1", "Game2", "Music", "Sound", "Leaderboard" };
        for (int i = 0; i < items.Length; i++)
        {
            // Items are placed 1.2 apart going down: Game1 at 1.2, Game2 at 0, Music at -1.2,
            // Sound at -2.4 and Leaderboard at -3.6, each with a 2 by 0.8 touch box.
            GameObject item = Make(items[i], 0, 1.2f - 1.2f * i, Sprites(char.ToLower(items[i][0]) + items[i].Substring(1))[0], true, title);
            item.AddComponent<BoxCollider2D>().size = new Vector2(2.0f, 0.8f);
        }
        // Find searches only MainTitle's children, so Music here is the menu item and not the
        // Music root object.
        title.transform.Find("Game1").gameObject.AddComponent<MenuItemGame1>();
        title.transform.Find("Game2").gameObject.AddComponent<MenuItemGame2>();
        title.transform.Find("Music").gameObject.AddComponent<MenuItemMusic>();
        title.transform.Find("Sound").gameObject.AddComponent<MenuItemSound>();
        title.transform.Find("Leaderboard").gameObject.AddComponent<MenuItemLeaderboard>();
    }

    public static void BuildGame()
    {
        MakeCamera();
        // The holes' rows, from GetBasePosition, are at y 1.0, -0.4 and -1.8.
        Make("Field", 0, -0.5f, Sprites("field")[0]);
        Music music = new GameObject("Music").AddComponent<Music>();
        SoundEffects soundEffects = new GameObject("SoundEffects").AddComponent<SoundEffects>();
        Sprite[] sheet = RoleSheet();

        GameObject hole = Prefab(Make("Hole", 0, 0));
        hole.AddComponent<BoxCollider2D>().size = new Vector2(1.0f, 0.8f);
        Hole holeScript = hole.AddComponent<Hole>();
        // Both fields must be set before Hole.Awake runs, since Awake passes m_sprites to
        // CodeAnimation.Init.
        holeScript.m_sprites = sheet;
        holeScript.m_goldernDaikonSprites = sheet;

        GameObject role = Prefab(Make("Role", 0, 0));
        role.AddComponent<Role>();

        GameObject snake = Prefab(Make("Snake", 0, 0));
        snake.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.3f);
        snake.AddComponent<Snake>().m_sprites = sheet;

        Lives lives = Make("Lives", 1.8f, 4.2f).AddComponent<Lives>();
        lives.m_liveSprites = Sprites("lives0", "lives1", "lives2", "lives3");

        Player player = Make("Player", 0, 0, null, false).AddComponent<Player>();
        player.m_playerSprites = Sprites("hand", "handTap", "handBitten", "handHurt", "glove", "gloveBitten", "gloveHurt");

        GameObject darkScreen = Make("DarkScreen", 0, 0, Sprites("dark")[0], false);
        GameObject menuPause = MakeMenu("MenuPause", "Pause", "Resume", "Main");
        menuPause.transform.Find("Resume").gameObject.AddComponent<MenuItemResume>();
        MenuPause menuPauseScript = menuPause.AddComponent<MenuPause>();
        menuPauseScript.m_pauseSprites = Sprites("pause");
        menuPauseScript.m_resumeSprites = Sprites("resume", "resumePressed");
        menuPauseScript.m_mainSprites = Sprites("main", "mainPressed");
        // DarkScreen is added once here and fetched again for the game-over menu, so both menus
        // drive one sheet. That GetComponent would give null if it ran before this line.
        menuPauseScript.m_darkScreen = darkScreen.AddComponent<DarkScreen>();
        menuPauseScript.m_soundEffects = soundEffects;

        GameObject menuGameOver = MakeMenu("MenuGameOver", "GameOver", "Replay", "Main");
        menuGameOver.transform.Find("Replay").gameObject.AddComponent<MenuItemReplay>();
        MenuGameOver menuGameOverScript = menuGameOver.AddComponent<MenuGameOver>();
        menuGameOverScript.m_gameOverSprites = Sprites("gameOver");
        menuGameOverScript.m_replaySprites = Sprites("replay", "replayPressed");
        menuGameOverScript.m_mainSprites = Sprites("main", "mainPressed");
        menuGameOverScript.m_darkScreen = darkScreen.GetComponent<DarkScreen>();
        menuGameOverScript.m_soundEffects = soundEffects;

        GameObject pause = Make("Pause", 2.3f, 4.4f, Sprites("pauseButton")[0]);
        // This top-right button is a root object apart from the Pause title inside MenuPause.
        pause.AddComponent<CircleCollider2D>().radius = 0.4f;

        var mainGame = new GameObject("MainGame");
        MainGame game = mainGame.AddComponent<MainGame>();
        game.m_prefabHole = hole;
        game.m_prefabRole = role;
        game.m_prefabSnake = snake;
        game.m_prefabPlusScore = Prefab(MakeNumbers("PlusScore", 0, 0, 2, "+").gameObject);
        game.m_prefabMinusScore = Prefab(MakeNumbers("MinusScore", 0, 0, 2, "-").gameObject);
        game.m_lives = lives;
        // Score and HiScore have eight digits each, 0.6 apart in y. The three bonus counters share
        // y 3.2 at x -1.6, 0 and 1.6.
        game.m_scoreNumbers = MakeNumbers("Score", -1.6f, 4.4f, 8, "scoreIcon", "daikonIcon", "moleIcon");
        game.m_hiScoreNumbers = MakeNumbers("HiScore", -1.6f, 3.8f, 8, "hiScoreIcon");
        game.m_player = player;
        game.m_bonusTimeNumbers = MakeNumbers("BonusTime", -1.6f, 3.2f, 2, "clock");
        game.m_bonusPullNumbers = MakeNumbers("BonusPull", 0, 3.2f, 2, "goldenDaikonIcon");
        game.m_bonusHealNumbers = MakeNumbers("BonusHeal", 1.6f, 3.2f, 2, "heart");
        // Starts hidden at the x and y where Butterfly.StartFly places it.
        game.m_butterfly = Make("Butterfly", -3.5f, 2.8f, Sprites("butterfly")[0], false).AddComponent<Butterfly>();
        game.m_triangleEffect = Make("TriangleEffect", 0, 0).AddComponent<TriangleEffect>();
        game.m_triangleEffect.m_triangleSprites = Sprites("triangle", "triangle2", "flash", "fire", "blast", "smoke");
        game.m_scratch = Make("Scratch", 0, 0, Sprites("scratchMarks")[0], false).AddComponent<Scratch>();
        game.m_plus10 = Prefab(Make("Plus10", 0, 1.0f)).AddComponent<Plus10>();
        game.m_plus10.m_plus10Sprites = Sprites("plus10", "plus10Fade");
        game.m_itemGlove = Make("ItemGlove", -2.3f, 3.8f, Sprites("gloveIcon")[0], false).AddComponent<ItemGlove>();
        game.m_soundEffects = soundEffects;
        game.m_music = music;
        game.m_pause = pause.AddComponent<Pause>();
        game.m_menuPause = menuPauseScript;
        game.m_menuGameOver = menuGameOverScript;
        game.m_training = Make("Training", 0, 3.0f, null, false).AddComponent<Training>();
        game.m_training.m_tipSprites = Sprites("tipSwipeUp", "tipTapMole");
        game.m_readyGo = Make("ReadyGo", 0, 0.5f, null, false).AddComponent<ReadyGo>();
        game.m_readyGo.m_readyGoSprites = Sprites("ready", "go");
        // These sit on MainGame's object, so OnScreenTouch from CheckInput goes there.
        // CameraRemote reads Camera.main in Start, which the camera made first here provides.
        mainGame.AddComponent<CheckInput>();
        mainGame.AddComponent<CameraRemote>();
        mainGame.AddComponent<Screenshot>();
    }

    public static void BuildLeaderboard()
    {
        MakeCamera();
        var main = new GameObject("MainLeaderboard");
        MainLeaderboard leaderboard = main.AddComponent<MainLeaderboard>();
        main.AddComponent<CheckInput>();
        leaderboard.m_loadingMsg = Make("LoadingMsg", 0, 0.5f, Sprites("loading")[0]).GetComponent<SpriteRenderer>();
        leaderboard.m_errorMsg = Make("ErrorMsg", 0, 0.5f, Sprites("signInError")[0]).GetComponent<SpriteRenderer>();
        GameObject button = Make("ButtonMain", 0, -3.0f, Sprites("main")[0]);
        // The button takes touches through its box, but ButtonMain acts on them only after
        // StartWork.
        button.AddComponent<BoxCollider2D>().size = new Vector2(2.0f, 0.8f);
        leaderboard.m_buttonMain = button.AddComponent<ButtonMain>();
    }
}

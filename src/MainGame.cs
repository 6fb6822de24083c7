/*
 * Runs one round of a nine-hole game as a Unity component. It builds the holes and snakes once,
 * then steps a top-level branch machine each frame: an ads countdown, a ready-go intro, play, and
 * the pause and game-over menus. During play it scans every hole, turns taps and swipes into
 * per-hole state changes, and refills empty holes from level tables. Damage sequences (pull,
 * explode, bite, scratch) each have a start method, an end method and a per-frame method that
 * share the lives counter and, except scratch, the m_bHurt flag. Bonus rounds and troop rounds
 * swap Global.m_gameLevel to 6 or 7 and restore it from m_bonusGameLevelTemp when they end.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainGame : MonoBehaviour {

    public int m_gameMode;

    public GameObject m_prefabHole;
    public GameObject m_prefabRole;
    public GameObject m_prefabSnake;
    public GameObject m_prefabPlusScore;
    public GameObject m_prefabMinusScore;

    /// <summary>
    /// Nine holes in creation order, so the list index equals the m_holeNo set in MakeHoles and
    /// matches the m_bEmptyHoles index. Training and OnEventBittenByMole use index 4, and the bonus
    /// reward reads its sprites from index 0.
    /// </summary>
    private List<GameObject> m_holeList = new List<GameObject>();
    /// <summary>
    /// Roles flying off the board after a pull or a shaken-off bite. CheckRoleTraceList applies
    /// their reward when the flight ends and destroys them. Game over waits until this list is
    /// empty.
    /// </summary>
    private List<GameObject> m_roleTraceList = new List<GameObject>();
    /// <summary>
    /// Three snakes with road numbers 1 to 3. CheckSnakes picks among them by index 0 to 2.
    /// </summary>
    private List<GameObject> m_snakeList = new List<GameObject>();

    /// <summary>
    /// Update's top-level state: 0 ads countdown, 99 ready-go, 1 playing, 2 game-over menu, 3 pause
    /// menu. m_subBranch steps inside branch 99, and ChangeBranch resets it to 0.
    /// </summary>
    private int m_mainBranch;
    private int m_subBranch;

    bool m_bPlay;
    /// <summary>
    /// Rebuilt on every Play frame from each hole's m_roleType, with 0 counting as empty. The
    /// level-data methods read these values, and GetLevelData clears a flag when it fills that
    /// hole.
    /// </summary>
    private int m_emptyHoleCount;
    private bool[] m_bEmptyHoles = new bool[9];
    /// <summary>
    /// The hole being processed in the current scan. CheckHoleState, the Event methods and
    /// StartExplode read it, so they only act on the right hole while Play's loop has set it.
    /// </summary>
    private Hole m_currentHole;

    /// <summary>
    /// Cursor into the training sequence. Reset does not clear it.
    /// </summary>
    private int m_levelDataIndexTraining;
    /// <summary>
    /// Cursor into the current level table. It starts at a random position in Start and wraps to 0
    /// at the end of whichever table is in use.
    /// </summary>
    private int m_levelDataIndex;
    /// <summary>
    /// Added to the per-level hole target in GetLevelData. Reset sets it to 0.
    /// </summary>
    private int m_availableHoleNum;

    /// <summary>
    /// Clamped to 0..3 by AddLive, and reaching 0 sets Global.m_bGameOver.
    /// </summary>
    private int m_live;
    public Lives m_lives;

    private int m_score;
    private int m_hiScore;
    /// <summary>
    /// Pending score change. UpdateScore moves it into m_score one point per frame.
    /// </summary>
    private int m_scoreTemp;
    public Numbers m_scoreNumbers;
    public Numbers m_hiScoreNumbers;

    public Player m_player;

    public Numbers m_bonusTimeNumbers;
    public Numbers m_bonusPullNumbers;
    public Numbers m_bonusHealNumbers;

    bool m_bBonus;
    /// <summary>
    /// Game level saved when a bonus or troop round starts, and written back when it ends.
    /// CheckSnakes also reads it while either round runs.
    /// </summary>
    private int m_bonusGameLevelTemp;
    /// <summary>
    /// Counts completed pull-outs and tap-outs at levels 1 to 4. When it reaches zero, a bonus
    /// round (mode 0) or a troop round (mode 1) starts.
    /// </summary>
    private int m_bonusGameCount;
    private int m_bonusTimeCount;
    private float m_bonusTimeDelay;
    private int m_bonusPullCount;
    private int m_bonusPullCountTemp;
    private int m_bonusHealCount;
    private int m_bonusBranch;
    /// <summary>
    /// Makes sure only the first bonus role that finishes showing up triggers the camera zoom and
    /// halt.
    /// </summary>
    private bool m_bBonusZoomed;
    private GameObject m_bonusRole;
    private float m_bonusDelay;

    /// <summary>
    /// True during pull, explode and bite damage. While it is set, touches on occupied holes are
    /// discarded and snake touches do not bite. Scratch damage does not set it.
    /// </summary>
    bool m_bHurt;
    bool m_bPullHurt;
    private int m_pullHurtBranch;
    private float m_pullHurtDelay;

    bool m_bExplode;
    private int m_explodeBranch;
    private Hole m_explodeHole;

    bool m_bBiteHurt;
    private int m_biteHurtBranch;
    private GameObject m_biteHurtRole;

    bool m_bScratchHurt;
    /// <summary>
    /// Allows only one mole to scratch at a time. It is set when a mole's attack timer runs out and
    /// cleared at the mole's second animation signal.
    /// </summary>
    bool m_bMoleScratching;

    bool m_bMoreEasy;

    public Butterfly m_butterfly;
    public TriangleEffect m_triangleEffect;
    public Scratch m_scratch;
    public Plus10 m_plus10;
    public ItemGlove m_itemGlove;

    private CheckInput m_checkInput;
    private CameraRemote m_cameraRemote;

    public SoundEffects m_soundEffects;
    public Music m_music;

    public Pause m_pause;
    public MenuPause m_menuPause;
    public MenuGameOver m_menuGameOver;
    public Training m_training;
    public ReadyGo m_readyGo;

    Screenshot m_screenshot;

    private bool m_bTroop;
    /// <summary>
    /// m_bTrooping is set once the troop roles are placed. m_bTroopCleared is set when all nine
    /// holes are empty again after that, and Troop then ends the round.
    /// </summary>
    private bool m_bTrooping;
    private bool m_bTroopCleared;

    void Start()
    {
        // These are sibling components on the same object, fetched once. Reset, BiteHurt and
        // Screenshot use rely on them.
        m_checkInput = GetComponent<CheckInput>();
        m_cameraRemote = GetComponent<CameraRemote>();
        m_screenshot = GetComponent<Screenshot>();

        // Holes and snakes must exist before Reset, which runs on the first ready-go frame and
        // resets each of them.
        MakeHoles();
        MakeSnakes();

        m_levelDataIndex = Random.Range(0, GAME1LEVELDATA.m_beginners.Length);

        // Loads saved data before the high score for the current mode is copied from Global below.
        Global.ReadData();

        switch (Global.m_gameMode)
        {
        case 0:
            m_hiScore = Global.m_hiScore;
            m_music.Play_Game1();
            break;
        case 1:
            m_hiScore = Global.m_hiScore2;
            m_music.Play_Game2();
            break;
        }

        // The first Update goes through the ads countdown before any round starts.
        ChangeBranch(0);
    }

    void Update()
    {
        switch (m_mainBranch)
        {
        case 0:
            // Each round start decrements the shared ads counter. The frame the decrement reaches
            // exactly zero loads the "UnityAds" scene instead of starting the round.
            if (--Global.m_adsCount == 0)
            {
                Application.LoadLevel("UnityAds");
            }
            else
            {
                ChangeBranch(99);
            }
            break;
        case 99:
            switch (m_subBranch)
            {
            // Sub-branch 0 runs once per round to reset state and start the intro. Sub-branches 1
            // and 2 let the pause menu open and close while the intro is still showing.
            case 0:
                Reset();
                m_readyGo.StartShowUp();
                m_subBranch = 1;
                break;
            case 1:
                if (Global.m_bPause)
                {
                    m_menuPause.StartMenu();
                    m_subBranch = 2;
                }
                break;
            case 2:
                if (!m_menuPause.m_bMenu)
                {
                    m_pause.ShowUp();
                    m_subBranch = 1;
                }
                break;
            }
            // Checked after the sub-branch step on every frame of branch 99. Play and the training
            // tip start once the intro reports it is no longer showing.
            if (!m_readyGo.m_bShowUp)
            {
                StartPlay();
                m_training.StartTip();
                ChangeBranch(1);
            }
            break;
        case 1:
            if (Global.m_bGameOver)
            {
                // Game over is deferred until an explosion, a scratch and every flying role have
                // finished, so their life and score effects land before the menu opens.
                if (!m_bExplode && !m_bScratchHurt && m_roleTraceList.Count == 0)
                {
                    Global.m_bPause = true;
                    m_menuGameOver.StartMenu();
                    ChangeBranch(2);
                }
            }
            else if (Global.m_bPause)
            {
                m_menuPause.StartMenu();
                ChangeBranch(3);
            }
            break;
        case 2:
            if (!m_menuGameOver.m_bMenu)
            {
                // Closing the game-over menu returns to branch 0, so the next round also passes
                // the ads countdown and Reset.
                ChangeBranch(0);
            }
            break;
        case 3:
            if (!m_menuPause.m_bMenu)
            {
                m_pause.ShowUp();
                ChangeBranch(1);
            }
            break;
        }

        // Pause freezes everything below. Halt, which is set during the bonus camera zoom, still
        // lets Bonus and Troop run so that Bonus can clear it, but it stops play, damage, scoring
        // and the quit check.
        if (Global.m_bPause)
        {
            return;
        }

        Bonus();
        Troop();

        if (Global.m_bHalt)
        {
            return;
        }

        // Play runs before the damage updates, so damage started by a touch in this scan is
        // processed in the same frame.
        Play();

        PullHurt();
        Explode();
        BiteHurt();
        ScratchHurt();

        UpdateScore();

        CheckRoleTraceList();
        QuitCheck();
    }

    void ChangeBranch(int branch)
    {
        m_mainBranch = branch;
        m_subBranch = 0;
    }

    void MakeHoles()
    {
        // Exactly nine holes are created, matching the fixed size of m_bEmptyHoles and the 0..8
        // range used by Random.Range(0, 9) in the level methods.
        for (int i = 0; i < 9; i++)
        {
            GameObject _object = Instantiate(m_prefabHole) as GameObject;
            Hole hole = _object.GetComponent<Hole>();
            hole.m_holeNo = i;
            m_holeList.Add(_object);
        }
    }

    void MakeSnakes()
    {
        for (int i = 1; i <= 3; i++)
        {
            GameObject _object = Instantiate(m_prefabSnake) as GameObject;
            Snake snake = _object.GetComponent<Snake>();
            snake.m_roadNo = i;
            m_snakeList.Add(_object);
        }
    }

    void Reset()
    {
        foreach (GameObject _object in m_holeList)
        {
            _object.GetComponent<Hole>().Reset();
        }
        foreach (GameObject _object in m_snakeList)
        {
            _object.GetComponent<Snake>().Reset();
        }

        // Training (level 0) stays in training. Any other level, including the bonus level 6 and
        // troop level 7, restarts at 1.
        if (Global.m_gameLevel != 0)
        {
            Global.m_gameLevel = 1;
        }

        Global.m_bPause = false;
        Global.m_bHalt = false;
        Global.m_bGameOver = false;
        Global.m_bTipOk = false;

        m_bPlay = false;

        m_availableHoleNum = 0;

        m_live = Global.m_maxLive;
        m_lives.SetLiveSprite(m_live);

        m_score = 0;
        m_scoreTemp = 0;
        m_scoreNumbers.Show(m_score, 8, true, 0);
        m_hiScoreNumbers.Show(m_hiScore, 8, true, 0);

        Global.m_experience = 0;

        m_player.Reset();
        
        m_butterfly.StartFly();
        
        m_cameraRemote.Reset();

        // The bonus countdown is drawn again for the current mode. EndBonus(false) hides the bonus
        // counters and destroys any reward role without writing back the saved level, since the
        // level was already set above.
        GetBonusGameCount();
        EndBonus(false);

        m_bHurt = false;
        m_bPullHurt = false;
        m_bExplode = false;
        m_bBiteHurt = false;
        m_bScratchHurt = false;
        m_bMoleScratching = false;
        m_itemGlove.Reset();
        m_bMoreEasy = false;
        // A bite still waiting for a shake owns its role through m_biteHurtRole, so it is
        // destroyed here. Roles already handed to m_roleTraceList are not touched.
        if (m_biteHurtRole != null)
        {
            Destroy(m_biteHurtRole);
            m_biteHurtRole = null;
        }

        m_bTroop = false;
    }

    void StartPlay()
    {
        m_bPlay = true;
    }

    void EndPlay()
    {
        m_bPlay = false;
    }

    void Play()
    {
        if (!m_bPlay)
        {
            return;
        }

        // i follows the hole index so that m_bEmptyHoles lines up with m_holeList.
        int i = 0;
        m_emptyHoleCount = 0;

        foreach (GameObject _object in m_holeList)
        {
            m_currentHole = _object.GetComponent<Hole>();
            m_bEmptyHoles[i] = false;
            if (m_currentHole.m_roleType == 0)
            {
                m_bEmptyHoles[i] = true;
                m_emptyHoleCount++;
            }
            else
            {
                // While any hurt is running, touches on occupied holes are discarded before the
                // state check. The touch is cleared on every hole after this if-else, so each
                // touch is used in one frame only.
                if (m_bHurt)
                {
                    m_currentHole.m_touchSwipeDir = -1;
                }

                CheckHoleState();
            }

            m_currentHole.m_touchSwipeDir = -1;
            i++;
        }

        // Level 0 plays the fixed training sequence, 1 to 5 draw from the difficulty tables, 6
        // places bonus roles and 7 places the troop wave.
        switch (Global.m_gameLevel)
        {
        case 0:
            GetLevelDataTraining();
            break;
        case 1:
        case 2:
        case 3:
        case 4:
        case 5:
            GetLevelData();
            break;
        case 6:
            GetLevelDataBonus();
            break;
        case 7:
            GetLevelDataTroop();
            break;
        }

        CheckSnakes();
    }

    void CheckHoleState()
    {
        // This is a one-shot flag: it is cleared after handling, so EventShowUpComplete runs once
        // per show-up.
        if (m_currentHole.m_bShowUpComplete2)
        {
            EventShowUpComplete();
            m_currentHole.m_bShowUpComplete2 = false;
        }

        switch (m_currentHole.m_holeState)
        {
        case Hole.eHoleState.WaitTouch:

            // A swipe direction of 1 is handled as a swipe up and 0 as a tap. Any other value
            // means no touch this frame.
            if (m_currentHole.m_touchSwipeDir == 1)
            {
                // A count of -1 means swipes never pull the role out. Short-circuiting skips the
                // decrement in that case. Otherwise, with a count of 3, the first two swipes only
                // shake the role and the third moves it to PullOut.
                if (m_currentHole.m_swipeUpCount != -1 && --m_currentHole.m_swipeUpCount == 0)
                {
                    m_currentHole.m_holeState = Hole.eHoleState.PullOut;

                    m_currentHole.EndShowUp();

                    EventSwipeUpCount();
                }
                else
                {
                    m_currentHole.m_cAnim.Start(4);
                    m_currentHole.StartShake(0);
                }

                m_soundEffects.Play_Pull();

                EventPlayerSwipeUp();
            }
            else if (m_currentHole.m_touchSwipeDir == 0)
            {
                // Same scheme for taps: -1 never finishes, otherwise the tap that brings the count
                // to 0 sends the role to TapAnimeWait.
                if (m_currentHole.m_tapCount != -1 && --m_currentHole.m_tapCount == 0)
                {
                    m_currentHole.m_holeState = Hole.eHoleState.TapAnimeWait;

                    m_currentHole.EndShowUp();

                    EventTapCount();
                }
                else
                {
                    m_currentHole.m_cAnim.Start(3);
                }

                m_currentHole.StartShake(2);
               
                EventPlayerTap();
            }
            else if (m_currentHole.m_roleType == 8 && Global.m_gameLevel != 0 && m_currentHole.m_bShowUpComplete && m_currentHole.m_attackTime > 0f && !m_bMoleScratching)
            {
                if ((m_currentHole.m_attackTime -= Time.fixedDeltaTime) <= 0f)
                {
                    m_currentHole.m_holeState = Hole.eHoleState.MoleScratchy;
                    m_bMoleScratching = true;
                }
            }
            else if (m_currentHole.m_roleType == 7 && m_currentHole.m_bShowUpComplete && m_currentHole.m_attackTime > 0f && !m_bExplode)
            {
                if ((m_currentHole.m_attackTime -= Time.fixedDeltaTime) <= 0f)
                {
                    m_currentHole.m_holeState = Hole.eHoleState.Exploding;
                    StartExplode();
                }
                else if (m_currentHole.m_attackTime <= 10f / 11f && m_currentHole.m_cAnim.m_labelIndex != 6/*burning*/)
                {
                    m_currentHole.m_cAnim.Start(6/*burning*/);
                }
            }
            break;
        case Hole.eHoleState.PullOut:

            // PullOut lasts one frame: it starts the pull-out animation and sound, then waits in
            // SwipeAnimeWait.
            m_currentHole.m_cAnim.Start(5);
            m_currentHole.StartPullOut();

            switch (m_currentHole.m_roleType)
            {
            case 8:
                break;
            case 7:
                m_soundEffects.Play_GetRidOf();
                break;
            case 3:
            case 4:
                m_soundEffects.Play_GotItem();
                break;
            default:
                m_soundEffects.Play_PullOut();
                break;
            }


            m_currentHole.m_holeState = Hole.eHoleState.SwipeAnimeWait;

            break;
        case Hole.eHoleState.SwipeAnimeWait:

            // When the pull-out motion ends, a pulled mole bites the player. Any other role is
            // copied into a flying Role, and the hole is reset so it counts as empty on the next
            // scan.
            if (!m_currentHole.m_bPullOut)
            {
                switch (m_currentHole.m_roleType)
                {
                case 8:
                    EventBittenByMole();
                    break;
                default:
                    GameObject _object = Instantiate(m_prefabRole) as GameObject;
                    Role role = _object.GetComponent<Role>();
                    role.InitCodeAnimation(m_currentHole.m_cAnim.m_sprites, m_currentHole.m_cAnim.m_ctrlCodes, 98/*emptyHole*/);
                    role.SetPosition(m_currentHole.transform.position);
                    role.m_cAnim.Start(5);

                    m_roleTraceList.Add(_object);

                    Vector3 pos = Vector3.zero;
                    float angle = 0f;
                    // m_eventNo decides the reward once the flight ends in CheckRoleTraceList: 3,
                    // 4, 5 and 6 add 1, 3, 2 and 4 points, and 8 starts the glove. The popups
                    // shown here use the same values. pos is the flight target: bombs (type 7) fly
                    // right and turn -720 degrees, while the others fly left.
                    switch (m_currentHole.m_roleType)
                    {
                    case 1:
                        role.m_eventNo = 3;
                        pos.x = -1.2f;
                        pos.y = 2.1f;
                        angle = 90f / 2f;
                        // In training, type 1 shows no popup, matching CheckRoleTraceList, which
                        // adds no score in training.
                        if (Global.m_gameLevel != 0)
                        {
                            PopUpScore(1, new Vector3(m_currentHole.m_touchPos.x, m_currentHole.m_touchPos.y, 0f));
                        }
                        break;
                    case 2:
                        role.m_eventNo = 4;
                        pos.x = -1.2f;
                        pos.y = 2.1f;
                        angle = 90f / 2f;
                        PopUpScore(3, new Vector3(m_currentHole.m_touchPos.x, m_currentHole.m_touchPos.y, 0f));
                        break;
                    case 3:
                        role.m_eventNo = 7;
                        pos.x = -1.2f;
                        pos.y = 2.1f;
                        angle = 90f / 2f;
                        break;
                    case 4:
                        role.m_eventNo = 8;
                        pos.x = -1.2f;
                        pos.y = 2.1f;
                        angle = 90f / 2f;
                        break;
                    case 7:
                        role.m_eventNo = 17;
                        pos.x = 1f;
                        pos.y = 2.1f;
                        angle = -90f * 8f;
                        break;
                    case 10:
                        role.m_eventNo = 5;
                        pos.x = -1.2f;
                        pos.y = 2.1f;
                        angle = 90f / 2f;
                        PopUpScore(2, new Vector3(m_currentHole.m_touchPos.x, m_currentHole.m_touchPos.y, 0f));
                        break;
                    case 11:
                        role.m_eventNo = 6;
                        pos.x = -1.2f;
                        pos.y = 2.1f;
                        angle = 90f / 2f;
                        PopUpScore(4, new Vector3(m_currentHole.m_touchPos.x, m_currentHole.m_touchPos.y, 0f));
                        break;
                    }

                    role.m_cAnim.StartTrace(pos, 0.15f, angle, 0.5f);

                    break;
                }

                m_currentHole.Reset();
            }

            break;
        case Hole.eHoleState.TapAnimeWait:

            // TapAnimeWait lasts one frame to start the hit animation and a sound chosen by role
            // type. TapAnimeWaitWait waits for that animation to finish before sending the role
            // back. TapAnimeEnd takes no action here.
            m_currentHole.m_cAnim.Start(1);
            switch (m_currentHole.m_roleType)
            {
            case 3:
            case 4:
                m_soundEffects.Play_Hit();
                break;
            case 8:
                m_soundEffects.Play_MoleHit();
                break;
            case 12:
                m_soundEffects.Play_MoleHit();
                break;
            case 5:
            case 6:
                m_soundEffects.Play_CactusHit();
                break;
            default:
                m_soundEffects.Play_DaikonHit();
                break;
            }
            m_currentHole.m_holeState = Hole.eHoleState.TapAnimeWaitWait;

            break;
        case Hole.eHoleState.TapAnimeWaitWait:

            if (!m_currentHole.m_cAnim.m_bPlaying)
            {
                m_currentHole.m_cAnim.Start(2);
                m_currentHole.StartGoBack(1.5f);
                m_currentHole.m_holeState = Hole.eHoleState.TapAnimeEnd;
            }

            break;
        case Hole.eHoleState.TapAnimeEnd:
            break;
        case Hole.eHoleState.MoleScratchy:
            // The scratch sequence follows the animation's signals. Signal 1 applies the scratch,
            // and signal 2 frees m_bMoleScratching so another mole can attack while this one goes
            // back.
            m_currentHole.m_cAnim.Start(6);
            m_currentHole.StartPullOut();
            m_currentHole.m_holeState = Hole.eHoleState.MoleScratchyAnimeWait;
            break;
        case Hole.eHoleState.MoleScratchyAnimeWait:

            if (m_currentHole.m_cAnim.m_signal == 1)
            {
                EventMoleScratch();
                m_soundEffects.Play_MoleRoar();
                m_currentHole.m_holeState = Hole.eHoleState.MoleScratchyAnimeWaitWait;
            }
            break;
        case Hole.eHoleState.MoleScratchyAnimeWaitWait:

            if (m_currentHole.m_cAnim.m_signal == 2)
            {
                m_bMoleScratching = false;
                m_currentHole.StartGoBack(1.5f);
                m_currentHole.m_holeState = Hole.eHoleState.MoleScratchyAnimeEnd;
            }

            break;
        case Hole.eHoleState.MoleScratchyAnimeEnd:
            break;
        case Hole.eHoleState.Exploding:
            break;
        }
    }

    void EventSwipeUpCount()
    {
        // Each finished pull-out or tap-out adds one experience point and runs the level-up and
        // bonus countdown check.
        Global.m_experience++;

        GameLevelUpCheck();
    }

    void EventPlayerSwipeUp()
    {
        // This runs on every swipe, not only the finishing one. The player sprite jumps to the
        // touch point and uses animation 5 while the glove works, otherwise 0.
        m_player.SetPosition(new Vector3(m_currentHole.m_touchPos.x, m_currentHole.m_touchPos.y, 0f));
        if (m_itemGlove.m_bWork)
        {
            m_player.m_cAnim.Start(5);
        }
        else
        {
            m_player.m_cAnim.Start(0);
        }
        
        switch (m_currentHole.m_roleType)
        {
        case 5:
        case 6:
            // Every swipe on a cactus (types 5 and 6) starts pull damage. Later touches are then
            // discarded while m_bHurt stays set.
            StartPullHurt();
            break;
        case 7:
            break;
        case 9:
            if (m_bBonus)
            {
                // In a bonus round each swipe on a bonus role counts one pull, capped at 99 to fit
                // the two-digit display.
                m_bonusPullCount++;
                if (m_bonusPullCount > 99)
                {
                    m_bonusPullCount = 99;
                }
                m_bonusPullNumbers.Show(m_bonusPullCount, 2, true, 0);
            }
            break;
        }
    }

    void EventTapCount()
    {
        // Tapping out types 1 and 2 costs 3 and 9 points. The popup is drawn 0.2 above the touch
        // point. Tap-outs then count as experience like pull-outs.
        switch (m_currentHole.m_roleType)
        {
        case 1:
            AddScoreTemp(-3);
            PopUpScore(-3, new Vector3(m_currentHole.m_touchPos.x, m_currentHole.m_touchPos.y + 0.2f, 0f));
            break;
        case 2:
            AddScoreTemp(-9);
            PopUpScore(-9, new Vector3(m_currentHole.m_touchPos.x, m_currentHole.m_touchPos.y + 0.2f, 0f));
            break;
        }
        
        EventSwipeUpCount();
    }

    void EventPlayerTap()
    {
        m_player.SetPosition(new Vector3(m_currentHole.m_touchPos.x, m_currentHole.m_touchPos.y, 0f));
        m_player.m_cAnim.Start(1);
        switch (m_currentHole.m_roleType)
        {
        // Tapping a bomb explodes it at once, without waiting for its timer.
        case 7:
            StartExplode();
            m_soundEffects.Play_BombHit();
            break;
        case 8:
            // A mole tap scores 1 point only in mode 1 outside training. Type 12 scores 10 points
            // on every tap.
            if (Global.m_gameLevel != 0 && Global.m_gameMode == 1)
            {
                AddScoreTemp(1);
                PopUpScore(1, new Vector3(m_currentHole.m_touchPos.x, m_currentHole.m_touchPos.y + 0.2f, 0f));
            }
            m_soundEffects.Play_Hit();
            break;
        case 12:
            AddScoreTemp(10);
            PopUpScore(10, new Vector3(m_currentHole.m_touchPos.x, m_currentHole.m_touchPos.y + 0.2f, 0f));
            m_soundEffects.Play_Hit();
            break;
        default:
            m_soundEffects.Play_Hit();
            break;
        }
    }

    void EventBittenByMole()
    {
        // The player is placed 0.3 right of and 0.2 above the hole. The bite role built here must
        // be assigned before StartBiteHurt, which reads m_biteHurtRole.
        m_player.SetPosition(new Vector3(m_currentHole.transform.position.x + 0.3f, m_currentHole.transform.position.y + 0.2f, m_currentHole.transform.position.z));

        m_biteHurtRole = Instantiate(m_prefabRole) as GameObject;
        Role role = m_biteHurtRole.GetComponent<Role>();
        role.InitCodeAnimation(m_currentHole.m_cAnim.m_sprites, ROLECTRLCODE.m_moleBiteCodes, 59/*eyeDown*/);
        role.SetPosition(m_currentHole.transform.position);

        StartBiteHurt();
    }

    void EventMoleScratch()
    {
        // A running explosion suppresses the scratch. StartExplode also ends a scratch that is
        // already running.
        if (!m_bExplode)
        {
            StartScratchHurt();
        }
    }

    void EventShowUpComplete()
    {
        // During a bonus round, the first bonus role to finish showing up halts play and zooms the
        // camera to its hole. Bonus then waits for the zoom before the countdown starts.
        if (m_currentHole.m_roleType == 9 && !m_bBonusZoomed)
        {
            m_bBonusZoomed = true;
            Global.m_bHalt = true;
            m_cameraRemote.StartZoom(m_currentHole.transform.position);
            m_soundEffects.Play_Alarm();
        }

        Global.m_bTipOk = true;
    }

    void GameLevelUpCheck()
    {
        // Experience thresholds indexed by the current level. For example, at level 1, experience
        // 201 exceeds 200 and moves to level 2; from level 4, more than 1700 moves to 5. Entry 0
        // is never read because of the range check below.
        int[] levels = new int[] { 0/*training*/, 200, 500, 1000, 1700 };

        // Only levels 1 to 4 advance or count down toward a bonus. At level 5, and during bonus
        // (6) or troop (7) rounds, nothing changes.
        if (Global.m_gameLevel > 0 && Global.m_gameLevel < 5 && !m_bBonus)
        {
            if (Global.m_experience > levels[Global.m_gameLevel])
            {
                Global.m_gameLevel++;
            }
            if (--m_bonusGameCount == 0)
            {
                GetBonusGameCount();
                switch (Global.m_gameMode)
                {
                case 0:
                    StartBonus();
                    break;
                case 1:
                    StartTroop();
                    break;
                }
            }
        }
    }

    void GetBonusGameCount()
    {
        switch (Global.m_gameMode)
        {
        case 0:
            // Random.Range with int arguments excludes the maximum, so mode 0 waits 100 to 149
            // events and mode 1 waits 40 to 59.
            m_bonusGameCount = Random.Range(100, 150);
            break;
        case 1:
            m_bonusGameCount = Random.Range(40, 60);
            break;
        }
    }

    void StartBonus()
    {
        m_bBonus = true;
        m_bBonusZoomed = false;

        // 30 ticks of 0.5 * 10 / 11 ≈ 0.4545 s each, so the countdown lasts about 13.6 s once the
        // camera zoom has finished.
        m_bonusTimeCount = 30;
        m_bonusTimeDelay = 0.5f * 10 / 11f;
        m_bonusTimeNumbers.gameObject.SetActive(true);
        m_bonusTimeNumbers.Show(m_bonusTimeCount, 2, true, 0);

        m_bonusPullCount = 0;
        m_bonusPullNumbers.gameObject.SetActive(true);
        m_bonusPullNumbers.Show(m_bonusPullCount, 2, true, 0);
        
        // The heal counter drains one per tallied pull. Reaching zero earns a life, so 30 pulls or
        // more are needed.
        m_bonusHealCount = 30;
        m_bonusHealNumbers.gameObject.SetActive(true);
        m_bonusHealNumbers.Show(m_bonusHealCount, 2, true, 0);
        
        m_bonusGameLevelTemp = Global.m_gameLevel;
        Global.m_gameLevel = 6;

        m_bonusBranch = 0;
    }

    /// <summary>
    /// Reset passes false because it has already put the level back to 1 or 0.
    /// </summary>
    void EndBonus(bool bRestoreLevel = true)
    {
        m_bBonus = false;
        m_bonusTimeNumbers.gameObject.SetActive(false);
        m_bonusPullNumbers.gameObject.SetActive(false);
        m_bonusHealNumbers.gameObject.SetActive(false);
        if (m_bonusRole != null)
        {
            Destroy(m_bonusRole);
            m_bonusRole = null;
        }

        if (bRestoreLevel)
        {
            Global.m_gameLevel = m_bonusGameLevelTemp;
        }
    }

    void Bonus()
    {
        if (!m_bBonus)
        {
            return;
        }

        // Steps: 0 waits for the zoom to start, 1 waits for it to end and lifts the halt, 2 runs
        // the countdown, 3 waits for the board to clear, 4 holds the celebration, 5 tallies the
        // pulls, and 6 waits for the reward role before ending.
        switch (m_bonusBranch)
        {
        case 0:
            if (m_cameraRemote.m_bZoom)
            {
                m_bonusBranch = 1;
            }
            break;
        case 1:
            if (!m_cameraRemote.m_bZoom)
            {
                Global.m_bHalt = false;
                m_bonusBranch = 2;
            }
            break;
        case 2:
            if ((m_bonusTimeDelay -= Time.deltaTime) <= 0f)
            {
                m_bonusTimeDelay = 0.5f * 10 / 11f;
                m_bonusTimeCount--;
                m_bonusTimeNumbers.Show(m_bonusTimeCount, 2, true, 0);
                if (m_bonusTimeCount == 0)
                {
                    m_bonusBranch = 3;
                }
            }
            break;
        case 3:
            int count = 0;
            // All nine holes must be empty, so every bonus role has left, before the result is
            // shown. With no pulls the round ends without a celebration.
            foreach (GameObject _object in m_holeList)
            {
                Hole hole = _object.GetComponent<Hole>();
                if (hole.m_roleType == 0)
                {
                    count++;
                }
            }
            if (count == 9)
            {
                if (m_bonusPullCount > 0)
                {
                    m_triangleEffect.StartCelebrate();

                    m_bonusRole = Instantiate(m_prefabRole) as GameObject;
                    Role role = m_bonusRole.GetComponent<Role>();
                    role.InitCodeAnimation(m_holeList[0].GetComponent<Hole>().m_goldernDaikonSprites, ROLECTRLCODE.m_goldernDaikonCodes, 81/*eyeSmile*/);
                    role.SetPosition(Vector3.zero);
                    role.m_cAnim.Start(0);

                    m_soundEffects.Play_WinBonus();
                    m_bonusDelay = 1.5f * 10 / 11f;

                    m_bonusBranch = 4;
                }
                else
                {
                    EndBonus();
                }
            }
            break;
        case 4:
            if ((m_bonusDelay -= Time.deltaTime) <= 0f)
            {
                m_triangleEffect.EndCelebrate();
                m_bonusDelay = 0.1f * 10 / 11f;
                m_bonusBranch = 5;
            }
            break;
        case 5:
            if ((m_bonusDelay -= Time.deltaTime) <= 0f)
            {
                // One pull is tallied every 0.1 * 10 / 11 ≈ 0.091 s, adding 1 point each time.
                m_bonusDelay = 0.1f * 10 / 11f;

                m_bonusPullCount--;
                AddScoreTemp(1);
                m_soundEffects.Play_Score();
                m_bonusPullNumbers.Show(m_bonusPullCount, 2, true, 0);
                // The heal counter drains alongside the pulls. With 35 pulls it hits 0 at the
                // 30th, so the role flies off and a life is added; with 20 pulls it stops at 10
                // and the role plays animation 6 without healing.
                if (m_bonusHealCount > 0)
                {
                    m_bonusHealCount--;
                    m_bonusHealNumbers.Show(m_bonusHealCount, 2, true, 0);
                    if (m_bonusHealCount == 0)
                    {
                        m_bonusRole.GetComponent<Role>().m_cAnim.Start(7);
                    }
                }
                if (m_bonusPullCount == 0)
                {
                    if (m_bonusHealCount == 0)
                    {
                        m_bonusRole.GetComponent<Role>().m_cAnim.StartTrace(new Vector3(1f, 2.1f, 0f), 0.07f, 0f, 0.07f);
                    }
                    else
                    {
                        m_bonusRole.GetComponent<Role>().m_cAnim.Start(6);
                    }
                    m_bonusBranch = 6;
                }
            }
            break;
        case 6:
            bool bEnd = false;
            if (m_bonusHealCount == 0)
            {
                if (!m_bonusRole.GetComponent<Role>().m_cAnim.m_bTrace)
                {
                    AddLive(1);
                    m_soundEffects.Play_Heal();
                    bEnd = true;
                }
            }
            else
            {
                if (!m_bonusRole.GetComponent<Role>().m_cAnim.m_bPlaying)
                {
                    bEnd = true;
                }
            }
            if (bEnd)
            {
                EndBonus();
            }
            break;
        }
    }

    /// <summary>
    /// The troop round (mode 1) shares m_bonusGameLevelTemp with the bonus round. GetLevelDataTroop
    /// places one wave at level 7 and reports when the board is clear, and Troop then restores the
    /// level.
    /// </summary>
    void StartTroop()
    {
        m_bTroop = true;
        m_bTrooping = false;
        m_bTroopCleared = false;
        m_bonusGameLevelTemp = Global.m_gameLevel;
        Global.m_gameLevel = 7;
    }

    void EndTroop()
    {
        m_bTroop = false;
        Global.m_gameLevel = m_bonusGameLevelTemp;
    }

    void Troop()
    {
        if (!m_bTroop)
        {
            return;
        }

        if (m_bTroopCleared)
        {
            EndTroop();
        }
    }

    void StartPullHurt()
    {
        m_bHurt = true;
        m_bPullHurt = true;
        m_pullHurtBranch = 0;
        // Short wait before the hit lands. After that, branch 0 drops the player sprite 0.72 below
        // its initial position.
        m_pullHurtDelay = 0.3030303f;
    }

    void EndPullHurt()
    {
        m_bHurt = false;
        m_bPullHurt = false;
    }

    void PullHurt()
    {
        if (!m_bPullHurt)
        {
            return;
        }

        switch (m_pullHurtBranch)
        {
        case 0:
            if ((m_pullHurtDelay -= Time.deltaTime) <= 0f)
            {
                m_player.SetPosition(new Vector3(m_player.m_cAnim.m_initPos.x, m_player.m_cAnim.m_initPos.y - 0.08f * 9, 0f));
                // With the glove working the hit costs no life and only plays animation 7.
                if (m_itemGlove.m_bWork)
                {
                    m_player.m_cAnim.Start(7);
                }
                else
                {
                    AddLive(-1);
                    m_player.m_cAnim.Start(3);
                }
                m_soundEffects.Play_PullHurt();
                // The hurt pose is held for 1.6 * 10 / 11 ≈ 1.45 s before the player is hidden and
                // damage ends.
                m_pullHurtDelay = 1.6f * 10 / 11f;
                m_player.StartShake();
                m_pullHurtBranch = 1;
            }
            break;
        case 1:
            if ((m_pullHurtDelay -= Time.deltaTime) <= 0f)
            {
                m_player.m_cAnim.StopAndHide();
                m_player.EndShake();
                EndPullHurt();
            }
            break;
        }
    }

    void StartExplode()
    {
        if (m_bScratchHurt)
        {
            EndScratchHurt();
        }

        m_bHurt = true;
        m_bExplode = true;
        m_explodeBranch = 0;
        // The hole is taken from m_currentHole, so StartExplode is only called during the hole
        // scan, by a bomb's timer or a tap.
        m_explodeHole = m_currentHole;
        m_triangleEffect.StartExplode(m_explodeHole.m_cAnim.m_initPos);
    }

    void EndExplode()
    {
        m_bHurt = false;
        m_bExplode = false;
        m_explodeHole.Reset();
    }

    void Explode()
    {
        if (!m_bExplode)
        {
            return;
        }

        switch (m_explodeBranch)
        {
        case 0:
            // Damage lands when the triangle effect reaches its third step. Three lives are taken,
            // which from three or fewer lives reaches zero and sets game over.
            if (m_triangleEffect.m_explodeBranch == 3)
            {
                m_explodeHole.m_cAnim.StopAndHide();
                AddLive(-3);
                m_explodeBranch = 1;
            }
            break;
        case 1:
            // The explosion ends, and the bomb's hole is reset, only after the effect itself
            // finishes.
            if (!m_triangleEffect.m_bExplode)
            {
                EndExplode();
            }
            break;
        }
    }

    void StartBiteHurt()
    {
        m_bHurt = true;
        m_bBiteHurt = true;
        m_biteHurtBranch = 0;
        // Without the glove, a bite costs a life outside training and plays animation 2. With the
        // glove it only plays animation 6.
        if (!m_itemGlove.m_bWork)
        {
            if (Global.m_gameLevel != 0)
            {
                AddLive(-1);
            }
            m_player.m_cAnim.Start(2);
        }
        else
        {
            m_player.m_cAnim.Start(6);
        }
        m_player.StartShake();
        m_soundEffects.Play_BiteHurt();
        Role role = m_biteHurtRole.GetComponent<Role>();
        // The bite role is flagged so a pause does not affect its animation.
        role.m_bPauseNoEffect = true;
        role.m_cAnim.Start(0);
    }

    void EndBiteHurt()
    {
        m_bHurt = false;
        m_bBiteHurt = false;
        // In training, shaking off a bite counts as experience.
        if (Global.m_gameLevel == 0)
        {
            Global.m_experience++;
        }
    }

    void BiteHurt()
    {
        if (!m_bBiteHurt)
        {
            return;
        }

        switch (m_biteHurtBranch)
        {
        case 0:
            // The player has to shake the device to end a bite. Branch 0 waits for shaking to
            // start and branch 1 for it to stop.
            if (m_checkInput.IsDeviceShaking())
            {
                m_biteHurtBranch = 1;
            }
            break;
        case 1:
            if (!m_checkInput.IsDeviceShaking())
            {
                Role role = m_biteHurtRole.GetComponent<Role>();
                role.m_cAnim.Start(1);
                role.m_cAnim.StartTrace(new Vector3(1f, 2.1f, 0f), 0.15f, -90f * 8f, 0.5f);

                // Ownership of the bite role moves to m_roleTraceList, which destroys it after its
                // flight. Clearing the field keeps Reset from destroying it a second time.
                m_roleTraceList.Add(m_biteHurtRole);
                m_biteHurtRole = null;
                
                m_player.m_cAnim.StopAndHide();
                m_player.EndShake();
                m_soundEffects.Play_GetRidOf();

                EndBiteHurt();
            }
            break;
        }
    }

    void StartScratchHurt()
    {
        // The scratch costs one life at once. It does not set m_bHurt, so touches still work while
        // the scratch is shown.
        m_bScratchHurt = true;
        AddLive(-1);

        m_scratch.StartShow();
    }

    void EndScratchHurt()
    {
        m_bScratchHurt = false;

        m_scratch.EndShow();
    }

    void ScratchHurt()
    {
        if (!m_bScratchHurt)
        {
            return;
        }

        // The scratch ends when its overlay reports it is no longer showing.
        if (!m_scratch.m_bShow)
        {
            EndScratchHurt();
        }
    }

    void AddLive(int live)
    {
        // Clamped to 0..3. For example, 2 lives minus 3 gives 0 and game over, and 3 lives plus 1
        // stays at 3.
        m_live += live;

        if (m_live < 0)
        {
            m_live = 0;
        }
        else if (m_live > 3)
        {
            m_live = 3;
        }

        m_lives.SetLiveSprite(m_live);

        if (m_live == 0)
        {
            Global.m_bGameOver = true;
        }
    }

    void AddScoreTemp(int score)
    {
        m_scoreTemp += score;
    }

    void UpdateScore()
    {
        // Pending score is moved one point per frame in either direction. For example, +10 takes
        // ten frames to show. A negative step on a score of 0 still uses up the pending point,
        // because AddScore clamps at 0.
        if (m_scoreTemp > 0)
        {
            m_scoreTemp--;
            AddScore(1);
        }
        else if (m_scoreTemp < 0)
        {
            m_scoreTemp++;
            AddScore(-1);
        }
    }

    void AddScore(int score)
    {
        // The score is clamped to 0..99999 before it is displayed in 8 digits.
        m_score += score;

        if (m_score < 0)
        {
            m_score = 0;
        }
        else if (m_score > 99999)
        {
            m_score = 99999;
        }

        m_scoreNumbers.Show(m_score, 8, true, 0);

        // Each frame that pushes the score past the high score saves the data and posts to the
        // mode's leaderboard.
        if (m_score > m_hiScore)
        {
            m_hiScore = m_score;
            m_hiScoreNumbers.Show(m_hiScore, 8, true, 0);

            switch (Global.m_gameMode)
            {
            case 0:
                Global.m_hiScore = m_hiScore;
                break;
            case 1:
                Global.m_hiScore2 = m_hiScore;
                break;
            }
            Global.SaveData();

            Global.GPG_PostScoreToLeaderboard(m_hiScore, Global.m_gameMode);
        }
    }

    void PopUpScore(int value, Vector3 position)
    {
        GameObject _object = null;

        // Positive and negative values use different prefabs. The number shown is the absolute
        // value, in two digits.
        if (value >= 0)
        {
            _object = Instantiate(m_prefabPlusScore) as GameObject;
        }
        else if (value < 0)
        {
            _object = Instantiate(m_prefabMinusScore) as GameObject;
        }
        else
        {
            return;
        }

        _object.transform.position = position;
        Numbers numbers = _object.GetComponent<Numbers>();
        numbers.Show(Mathf.Abs(value), 2, true, 1);
    }

    void GetLevelDataTraining()
    {
        // Training places roles only into hole 4, and only when all nine holes are empty: first
        // type 1, then type 8. After both, nothing more is placed.
        int[] levelDataTraining = new int[] { 1, 8 };
        if (m_emptyHoleCount == 9 && m_levelDataIndexTraining < levelDataTraining.Length)
        {
            Hole hole = m_holeList[4].GetComponent<Hole>();

            hole.SetRoleType(levelDataTraining[m_levelDataIndexTraining++]);
        }
    }

    void GetLevelData()
    {
        // Target count of occupied holes indexed by game level: levels 1 to 5 want 5, 6, 6, 7 and
        // 8.
        int[] addAvailableHoleNum = new int[] { 0, 5, 6, 6, 7, 8, 0 };

        int[] level = null;
        switch (Global.m_gameMode)
        {
        case 0:
            switch (Global.m_gameLevel)
            {
            case 0:
                break;
            case 1://beginners
                level = GAME1LEVELDATA.m_beginners;
                break;
            case 2://easys
                level = GAME1LEVELDATA.m_easys;
                break;
            case 3://normals
                level = GAME1LEVELDATA.m_normals;
                break;
            case 4://hards
                level = GAME1LEVELDATA.m_hards;
                break;
            case 5://nightmares
                level = GAME1LEVELDATA.m_nightmares;
                break;
            case 6:
                break;
            case 7:
                break;
            }
            break;
        case 1:
            switch (Global.m_gameLevel)
            {
            case 0:
                break;
            case 1://beginners
                level = GAME2LEVELDATA.m_beginners;
                break;
            case 2://easys
                level = GAME2LEVELDATA.m_easys;
                break;
            case 3://normals
                level = GAME2LEVELDATA.m_normals;
                break;
            case 4://hards
                level = GAME2LEVELDATA.m_hards;
                break;
            case 5://nightmares
                level = GAME2LEVELDATA.m_nightmares;
                break;
            case 6:
                break;
            case 7:
                break;
            }
            break;
        }

        // For example, at level 3 with 4 empty holes, 5 are occupied and the target is 6, so one
        // role is added. The target is capped at 9, so toSet never exceeds the number of empty
        // holes.
        int setNum = addAvailableHoleNum[Global.m_gameLevel] + m_availableHoleNum;
        if (setNum > 9)
        {
            setNum = 9;
        }
        int areSet = 9 - m_emptyHoleCount;
        int toSet = setNum - areSet;

        while (toSet > 0)
        {
            // Random probing until an empty hole is found. Clearing its flag keeps the same hole
            // from being filled twice in one call.
            int holeNo = Random.Range(0, 9);
            if (m_bEmptyHoles[holeNo])
            {
                m_bEmptyHoles[holeNo] = false;
                Hole hole = m_holeList[holeNo].GetComponent<Hole>();

                hole.SetRoleType(level[m_levelDataIndex++]);
                if (m_levelDataIndex == level.Length)
                {
                    m_levelDataIndex = 0;
                }
                toSet--;
            }
        }
    }

    void GetLevelDataBonus()
    {
        // No more bonus roles are placed once the countdown has reached zero.
        if (m_bonusTimeCount == 0)
        {
            return;
        }

        // At most one bonus role is on the board at a time.
        foreach (GameObject _object in m_holeList)
        {
            Hole hole = _object.GetComponent<Hole>();
            if (hole.m_roleType == 9)
            {
                return;
            }
        }

        // This loop ends after the first empty hole is filled. A positive count means at least one
        // flag from this frame's scan is still true.
        while (m_emptyHoleCount > 0)
        {
            int holeNo = Random.Range(0, 9);
            if (m_bEmptyHoles[holeNo])
            {
                Hole hole = m_holeList[holeNo].GetComponent<Hole>();

                hole.SetRoleType(9);
                hole.m_showUpDelay = 0.030303031f;

                break;
            }
        }
    }

    void GetLevelDataTroop()
    {
        // The wave is placed once. After that, the method only watches for all nine holes to be
        // empty and then marks the round cleared.
        if (m_bTrooping)
        {
            if (m_emptyHoleCount == 9)
            {
                m_bTroopCleared = true;
            }
            return;
        }

        if (m_emptyHoleCount < 9)
        {
            return;
        }

        int roleType = 8;
        // Draws moles with probability 2/3 and bombs with probability 1/3.
        switch (Random.Range(0, 3))
        {
        case 0:
            roleType = 8;
            break;
        case 1:
            roleType = 8;
            break;
        case 2:
            roleType = 7;
            break;
        }

        // Two rows of nine, one per hole. When the wave is bombs, a row is picked at random and
        // only holes marked 1 get a bomb.
        int[] bomb = new int[]
        {
            1, 0, 1, 0, 1, 0, 1, 0, 1,
            0, 1, 0, 1, 1, 1, 0, 1, 0,
        };

        int index = Random.Range(0, bomb.Length / 9);

        for (int i = 0; i < 9; i++)
        {
            if (roleType == 7)
            {
                int j = index * 9 + i;
                if (bomb[j] == 0)
                {
                    continue;
                }
            }

            Hole hole = m_holeList[i].GetComponent<Hole>();

            hole.SetRoleType(roleType);
            hole.m_showUpDelay = 0.030303031f;
        }

        // A mole wave fills all nine holes, then one random hole is replaced by type 12, which
        // scores 10 points per tap.
        if (roleType == 8)
        {
            int i = Random.Range(0, 9);
            Hole hole = m_holeList[i].GetComponent<Hole>();

            hole.SetRoleType(12);
            hole.m_showUpDelay = 0.030303031f;
        }

        m_bTrooping = true;
    }

    void CheckRoleTraceList()
    {
        // Finished roles are collected first and removed afterwards, because a List cannot be
        // changed while foreach is iterating it.
        List<GameObject> deletes = new List<GameObject>();

        foreach (GameObject _object in m_roleTraceList)
        {
            Role role = _object.GetComponent<Role>();
            if (!role.m_cAnim.m_bTrace)
            {
                // In training, finished roles are destroyed without any reward.
                if (Global.m_gameLevel != 0)
                {
                    switch (role.m_eventNo)
                    {
                    case 3:
                        AddScoreTemp(1);
                        break;
                    case 4:
                        AddScoreTemp(3);
                        break;
                    case 5:
                        AddScoreTemp(2);
                        break;
                    case 6:
                        AddScoreTemp(4);
                        break;
                    case 7:
                        break;
                    case 8:
                        m_itemGlove.StartWork();
                        m_soundEffects.Play_Heal();
                        break;
                    case 17:
                        break;
                    }
                }

                deletes.Add(_object);
            }
        }

        foreach (GameObject _object in deletes)
        {
            m_roleTraceList.Remove(_object);
            Destroy(_object);
        }
    }


    void CheckSnakes()
    {
        // Number of moving snakes wanted, indexed by level 0 to 5. During bonus and troop rounds
        // the saved level is used, since 6 and 7 fall outside this array.
        int[] snakeCount = new int[] { 0, 1, 1, 2, 2, 3 };
        int count = 0;
        if (m_bBonus || m_bTroop)
        {
            count = snakeCount[m_bonusGameLevelTemp];
        }
        else
        {
            count = snakeCount[Global.m_gameLevel];
        }

        Snake snake;

        int moveCount = 0;
        for (int i = 0; i < m_snakeList.Count; i++)
        {
            snake = m_snakeList[i].GetComponent<Snake>();
            if (snake.m_bMove)
            {
                moveCount++;
            }

            // Any touch on a snake while no damage is running starts a bite with the snake's
            // sprites, and the snake is reset.
            if (!m_bHurt && snake.m_touchSwipeDir != -1)
            {
                m_player.SetPosition(new Vector3(snake.transform.position.x + 0.3f, snake.transform.position.y + 0.38f, snake.transform.position.z));

                m_biteHurtRole = Instantiate(m_prefabRole) as GameObject;
                Role role = m_biteHurtRole.GetComponent<Role>();
                role.InitCodeAnimation(snake.m_cAnim.m_sprites, ROLECTRLCODE.m_snakeBiteCodes, 59/*eyeDown*/);
                role.SetPosition(snake.transform.position);

                StartBiteHurt();
                snake.Reset();
            }

            snake.m_touchSwipeDir = -1;
        }

        // Starts snakes until the wanted count is moving. Each pick retries at random until it
        // finds one that is not moving. Range(0, 100) % 3 gives index 0 on 34 of 100 values and
        // indexes 1 and 2 on 33 each.
        for (int i = moveCount; i < count; i++)
        {
            do
            {
                int index = Random.Range(0, 100) % 3;

                snake = m_snakeList[index].GetComponent<Snake>();
            } while (snake.m_bMove);

            snake.StartMove();
        }
    }

    void OnScreenTouch(Vector2 pos)
    {
        Debug.Log("OnScreenTouch().pos=" + pos);
    }

    void OnEventBittenByMole()
    {
        Debug.Log("OnEventBittenByMole");
        // Makes hole 4 the current hole, raises it 0.35 above its base position, and runs the mole
        // bite path as if that hole had been pulled out.
        m_currentHole = m_holeList[4].GetComponent<Hole>();
        Vector2 pos = m_currentHole.GetBasePosition();
        m_currentHole.transform.position = new Vector3(pos.x, pos.y + 0.35f, 0f);
        EventBittenByMole();
    }

    void QuitCheck()
    {
        // On Android and iPhone, the Home, Escape or Menu key loads the "Title" scene. This check
        // runs only while play is neither paused nor halted.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.GetKeyDown(KeyCode.Home)
             || Input.GetKeyDown(KeyCode.Escape)
             || Input.GetKeyDown(KeyCode.Menu)
               )
            {
                Application.LoadLevel("Title");
            }
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }
    }
}

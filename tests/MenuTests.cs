/*
 * Drives the menus through taps at fixed screen points: pause and resume, game over with replay
 * and main, the back key, and the title's buttons. It also checks that hi scores persist through
 * the prefs file across Play instances, and checks the ads countdown between rounds.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void Pause_freezes_play_until_Resume_and_Main_leads_to_the_title()
    {
        var play = Play.Started("game1");
        Hole hole = play.Deal(1);
        // The tap at 2.3, 4.4 is the pause button. The wait lets the menu finish opening.
        play.Do("tap 2.3 4.4", "wait 1");
        Assert.True(play.Shows("dark") && play.Shows("resume") && !play.Shows("pauseButton"));
        // While paused, a swipe leaves the hole waiting and the score at 0.
        play.Touch("swipe", hole);
        Assert.Equal(Hole.eHoleState.WaitTouch, hole.m_holeState);
        // Resume sits at 0, 0 and Main at 0, -1.2 in both the pause and the game-over menus.
        Assert.Contains("MenuPause-ButtonPressed=1", play.Do("tap 0 0", "wait 0.5"));
        Assert.True(play.Shows("pauseButton") && !play.Shows("dark"));
        Assert.False(Global.m_bPause);
        play.Do("wait 2");
        Assert.Equal(Hole.eHoleState.WaitTouch, hole.m_holeState);
        Assert.Equal(0, play.Score);

        play.Do("tap 2.3 4.4", "wait 1");
        Assert.Contains("scene Title", play.Do("tap 0 -1.2", "wait 0.5"));
        Assert.True(play.Shows("game1"));
    }

    [Fact]
    public void Game_over_offers_Replay_which_starts_a_new_round_and_Main()
    {
        var play = Play.Started("game1");
        play.Touch("tap", play.Deal(7));
        play.Do("wait 2");
        Assert.True(play.Shows("gameOver") && play.Shows("replay"));
        play.Do("tap 0 0", "wait 0.5");
        Assert.False(play.Shows("gameOver"));
        Assert.Equal(3, play.Lives);
        Assert.True(play.Shows("ready"));
        // Play sets the count to 5. After the first round and the replay it reads 3.
        Assert.Equal(3, Global.m_adsCount);

        play.Touch("tap", play.Deal(7));
        play.Do("wait 2");
        Assert.Contains("scene Title", play.Do("tap 0 -1.2", "wait 0.5"));
    }

    [Fact]
    public void The_hi_score_is_shown_saved_and_read_at_the_next_start()
    {
        var play = Play.Started("game1");
        play.Touch("swipe", play.Deal(1));
        play.Do("wait 2");
        Assert.Equal(1, play.Number("HiScore"));

        // The saved prefs are kept, so the new round shows the hi score of 1 with a score of 0.
        // Game 2 keeps its own hi score of 0.
        play = new Play("game1", 1, false);
        play.Do("wait 0.1");
        Assert.Equal(1, play.Number("HiScore"));
        Assert.Equal(0, play.Score);
        play = new Play("game2", 1, false);
        play.Do("wait 0.1");
        Assert.Equal(0, play.Number("HiScore"));
    }

    [Fact]
    public void The_back_key_leads_to_the_title()
    {
        var play = Play.Started("game1");
        Assert.Contains("scene Title", play.Do("key Escape"));
        Assert.Contains("plays village10", play.Do("wait 0.1"));
    }

    [Fact]
    public void A_round_goes_through_the_ads_scene_into_a_new_round_once_the_count_runs_out()
    {
        var play = new Play("game1");
        // Set after the constructor, so it overrides Play's 5 before the first frame runs.
        Global.m_adsCount = 1;
        // Removing carriage returns lets the two printed lines match whatever newline the console
        // writes.
        Assert.Contains("an ad was shown\nscene Game", play.Do("wait 0.1").Replace("\r", ""));
        play.Do("wait 0.1");
        Assert.True(play.Shows("ready"));
        Assert.Equal(-1, Global.m_adsCount);
    }

    [Fact]
    public void The_title_starts_both_games_and_the_leaderboard_and_switches_music_and_sound()
    {
        var play = new Play("title");
        Assert.Contains("plays village10", play.Do("wait 0.1"));
        string output = play.Do("tap 0 1.2", "wait 0.1");
        Assert.Contains("plays buttonConfirmed", output);
        Assert.Contains("plays village05", output);
        Assert.Equal(0, Global.m_gameMode);
        play.Do("key Escape", "wait 0.1");
        Assert.Contains("plays rock42", play.Do("tap 0 0", "wait 0.1"));
        Assert.Equal(1, Global.m_gameMode);
        play.Do("key Escape", "wait 0.1");

        // These taps switch the music and then the sound effects off. Tapping them again turns
        // each back on.
        Assert.Contains("Music stops", play.Do("tap 0 -1.2", "tap 0 -2.4"));
        output = play.Do("tap 0 1.2", "wait 0.1");
        Assert.DoesNotContain("Music plays", output);
        Assert.DoesNotContain("SoundEffects plays", output);
        play.Do("key Escape", "wait 0.1");
        Assert.Contains("plays village10", play.Do("tap 0 -1.2"));
        Assert.Contains("plays buttonConfirmed", play.Do("tap 0 -2.4"));
        Assert.Contains("scene Leaderboard", play.Do("tap 0 -3.6", "wait 0.1"));
    }
}

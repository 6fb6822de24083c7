/*
 * Runs the leaderboard scene after a game 1 round has saved a hi score of 1. It checks that a
 * sign-in posts both games' saved hi scores, and that a refused sign-in shows the error instead.
 */
using System;
using Xunit;

public class LeaderboardTests
{
    [Fact]
    public void Signed_in_it_posts_both_saved_hi_scores_and_shows_the_leaderboard()
    {
        var game = Play.Started("game1");
        game.Touch("swipe", game.Deal(1));
        game.Do("wait 2");

        // bFreshPrefs is false, so the hi score saved by the round above is still read.
        var play = new Play("leaderboard", 1, false);
        string output = play.Do("wait 0.1");
        Assert.Contains("Authenticate=True", output);
        Assert.Contains("leaderboard game1: 1", output);
        Assert.Contains("leaderboard game2: 0", output);
        Assert.False(play.Shows("loading") || play.Shows("signInError"));
        Assert.Contains("scene Title", play.Do("tap 0 -3"));

        play = new Play("leaderboard", 1, false);
        play.Do("wait 0.1");
        Assert.Contains("scene Title", play.Do("key Menu"));
    }

    [Fact]
    public void With_sign_in_refused_it_shows_the_error_message()
    {
        var play = new Play("leaderboard");
        // The Play constructor clears this variable. Setting it afterwards, before any frame runs,
        // makes the sign-in fail.
        Environment.SetEnvironmentVariable("PLAYGAMES_SIGNIN", "refuse");
        string output = play.Do("wait 0.1");
        Assert.Contains("Authenticate=False", output);
        Assert.DoesNotContain("leaderboard game", output);
        Assert.True(play.Shows("signInError"));
        Assert.False(play.Shows("loading"));
    }
}

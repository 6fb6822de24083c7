/*
 * Plays game 1 as a player who deals with every creature, up to level 6 and then until play halts.
 * It checks that the zoom-in alarm holds the 30-second bonus timer for about two seconds. Then it
 * checks that every pull made in the round is added to the score once the bonus ends.
 */
using System.Linq;
using Xunit;

public class BonusTests
{
    [Fact]
    public void The_bonus_round_waits_for_the_zoom_then_pays_out_its_pulls()
    {
        var play = Play.Started("game1");
        play.DealWithAll(() => Global.m_gameLevel == 6);
        play.DealWithAll(() => Global.m_bHalt);
        Assert.Contains("plays alarm", play.Output);
        Assert.True(UnityEngine.Camera.main.orthographicSize < 5);
        Assert.True(play.Number("BonusTime") == 30);
        play.Do("wait 1");
        Assert.True(Global.m_bHalt);
        Assert.Equal(30, play.Number("BonusTime"));
        play.Do("wait 1");
        Assert.False(Global.m_bHalt);
        Assert.Equal(5, UnityEngine.Camera.main.orthographicSize);

        // Plays on for at most 30 seconds, until a triangle sprite shows.
        play.DealWithAll(() => play.Shows("triangle"), 30);
        play.Do("wait 0.5");
        int score = play.Score;
        int pulls = play.Number("BonusPull");
        Assert.True(pulls >= 30);
        Assert.Contains("plays heal", play.Do("wait 10"));
        Assert.Equal(score + pulls, play.Score);
        // A Number of -1 means no BonusPull digits are left on screen.
        Assert.Equal(-1, play.Number("BonusPull"));
    }
}

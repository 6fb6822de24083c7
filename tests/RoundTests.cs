/*
 * Checks the round start. Holes stay empty during "ready". Five holes fill once "go" is over, and
 * each mode starts its own looping music. Level 0 plays the two-creature training.
 */
using System.Linq;
using Xunit;

public class RoundTests
{
    [Fact]
    public void A_round_starts_after_ready_go_with_the_modes_music()
    {
        var play = new Play("game1");
        play.Do("wait 0.5");
        Assert.Contains("plays village05 (loop)", play.Output);
        Assert.True(play.Shows("ready"));
        Assert.All(play.Holes, h => Assert.Equal(0, h.m_roleType));
        play.Do("wait 1.5");
        Assert.False(play.Shows("ready") || play.Shows("go"));
        Assert.Equal(5, play.Holes.Count(h => h.m_roleType != 0));

        Assert.Contains("plays rock42 (loop)", new Play("game2").Do("wait 0.1"));
    }

    [Fact]
    public void Training_deals_a_daikon_then_a_mole_and_ends_once_both_are_dealt_with()
    {
        // Level 0 is the training round.
        var play = new Play("game1", 0);
        play.Do("wait 3");
        Hole centre = play.Holes.Single(h => h.m_roleType != 0);
        // Training uses only hole number 4, so Single finds exactly one filled hole.
        Assert.Equal(4, centre.m_holeNo);
        Assert.True(play.Shows("tipSwipeUp"));
        play.Touch("swipe", centre);
        play.Do("wait 2");
        Assert.Equal(8, centre.m_roleType);
        Assert.True(play.Shows("tipTapMole"));
        Assert.Equal(0, Global.m_gameLevel);
        play.Touch("tap", centre);
        play.Do("wait 0.1");
        Assert.Equal(1, Global.m_gameLevel);
        Assert.False(play.Shows("tipTapMole"));
        // Training creatures add nothing to the score.
        Assert.Equal(0, play.Score);
    }
}

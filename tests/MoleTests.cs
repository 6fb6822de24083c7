/*
 * Covers moles and the snake. A tapped mole scores in game 2. A mole left alone scratches and
 * costs a life. A pulled mole or a touched snake bites and costs a life until a shake command
 * frees the hand.
 */
using System.Linq;
using Xunit;

public class MoleTests
{
    [Fact]
    public void A_tapped_mole_scores_and_one_left_alone_scratches()
    {
        var play = Play.Started("game2");
        Hole mole = play.Deal(8);
        Assert.Contains("plays moleHit", play.Touch("tap", mole));
        play.Do("wait 0.5");
        Assert.Equal(1, play.Score);

        // Game 1 deals no moles of its own.
        play = Play.Started("game1");
        play.Deal(8);
        // The mole is left untouched for three seconds, long enough for it to scratch.
        string output = play.Do("wait 3");
        Assert.Contains("plays moleRoar", output);
        Assert.Equal(2, play.Lives);
        Assert.True(play.Shows("scratchMarks"));
        play.Do("wait 1.5");
        // The scratch marks are gone within 1.5 seconds.
        Assert.False(play.Shows("scratchMarks"));
    }

    [Fact]
    public void A_pulled_mole_bites_until_the_device_is_shaken()
    {
        var play = Play.Started("game1");
        // The touch output and the half-second wait are joined so the bite sound is caught in
        // either.
        Assert.Contains("plays biteHurt", play.Touch("swipe", play.Deal(8)) + play.Do("wait 0.5"));
        Assert.Equal(2, play.Lives);
        play.Do("wait 3");
        Assert.True(play.Shows("handBitten"));
        // Shaking frees the hand without costing a second life.
        Assert.Contains("plays getRidOf", play.Do("shake 0.5"));
        Assert.False(play.Shows("handBitten"));
        Assert.Equal(2, play.Lives);
    }

    [Fact]
    public void A_touched_snake_bites_until_the_device_is_shaken()
    {
        var play = Play.Started("game1");
        Snake snake = null;
        // Polls every tenth of a second for any Snake component that is moving. The loop has no
        // time limit.
        while (snake == null)
        {
            play.Do("wait 0.1");
            snake = UnityEngine.Engine.s_objects.Select(o => o.GetComponent<Snake>()).FirstOrDefault(s => s != null && s.m_bMove);
        }
        play.Do("wait 1");
        // The invariant culture keeps a '.' decimal separator in the tap command, as Play.Pos
        // does.
        string x = snake.transform.position.x.ToString(System.Globalization.CultureInfo.InvariantCulture);
        string y = snake.transform.position.y.ToString(System.Globalization.CultureInfo.InvariantCulture);
        Assert.Contains("plays biteHurt", play.Do("tap " + x + " " + y));
        Assert.False(snake.m_bMove);
        Assert.Equal(2, play.Lives);
        play.Do("wait 1");
        Assert.True(play.Shows("handBitten"));
        play.Do("shake 0.5");
        Assert.False(play.Shows("handBitten"));
    }

    [Fact]
    public void A_swarm_round_fills_every_hole_and_ends_once_they_are_cleared()
    {
        var play = Play.Started("game2");
        play.DealWithAll(() => Global.m_gameLevel == 7);
        Assert.Equal(7, Global.m_gameLevel);
        // What was up before the swarm is dealt with first.
        play.DealWithAll(() => play.Holes.Any(h => h.m_roleType == 12 || h.m_roleType == 7));
        int[] types = play.Holes.Select(h => h.m_roleType).ToArray();
        // The swarm shows either a role-12 hole with eight role-8 holes beside it, or five role-7
        // holes.
        Assert.True(types.Contains(12) ? types.Count(t => t == 8) == 8 : types.Count(t => t == 7) == 5);
        // Clears the swarm within 30 seconds. Play then returns to level 1.
        play.DealWithAll(() => Global.m_gameLevel != 7, 30);
        Assert.Equal(1, Global.m_gameLevel);
    }
}

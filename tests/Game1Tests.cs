/*
 * Deals single creatures into empty holes in game 1 with Play.Deal, touches them with a swipe or a
 * tap, and reads score, lives and sprites. Each check waits long enough for the animation that
 * decides the outcome. Most tests start from Play.Started, a round two seconds old with three
 * lives and no score.
 */
using System.Linq;
using Xunit;

public class Game1Tests
{
    [Fact]
    public void A_pulled_daikon_scores_when_it_lands()
    {
        var play = Play.Started("game1");
        // Deal takes the first hole with role type 0, gives it the creature, and runs frames until
        // the hole waits for a touch.
        Hole hole = play.Deal(1);
        Assert.Contains("plays pullOut", play.Touch("swipe", hole));
        play.Do("wait 0.2");
        // The swipe alone scores nothing. The point only comes once the pulled daikon has landed,
        // within the next two seconds.
        Assert.Equal(0, play.Score);
        Assert.True(play.Shows("daikonOut"));
        play.Do("wait 2");
        Assert.Equal(1, play.Score);
    }

    [Fact]
    public void A_big_daikon_takes_three_swipes_and_a_tapped_daikon_costs_three()
    {
        var play = Play.Started("game1");
        Hole big = play.Deal(2);
        play.Touch("swipe", big);
        play.Touch("swipe", big);
        // Two swipes leave the big daikon waiting. The third pulls it out and is worth 3 points.
        Assert.Equal(Hole.eHoleState.WaitTouch, big.m_holeState);
        play.Touch("swipe", big);
        play.Do("wait 2");
        Assert.Equal(3, play.Score);

        Hole daikon = play.Deal(1);
        Assert.Contains("plays daikonHit", play.Touch("tap", daikon));
        play.Do("wait 0.5");
        // The 3 points earned above are taken back: 3 - 3 = 0.
        Assert.Equal(0, play.Score);
        // The penalty shows as two screen lines, the digit 3 and the minus icon.
        Assert.Equal(2, play.Screen.Count(l => l.StartsWith("MinusScore(Clone)/Digit0 3") || l.StartsWith("MinusScore(Clone)/Icon -")));
        play.Do("wait 3");
        // Role type 0 marks the hole as empty again, the state Deal looks for.
        Assert.Equal(0, daikon.m_roleType);
    }

    [Fact]
    public void A_swiped_cactus_costs_a_life_unless_the_glove_works_and_a_tap_sends_it_back()
    {
        var play = Play.Started("game1");
        Hole cactus = play.Deal(5);
        // The touch output and the half-second wait are joined, because the sound may be printed
        // in either one.
        Assert.Contains("plays pullHurt", play.Touch("swipe", cactus) + play.Do("wait 0.5"));
        Assert.Equal(2, play.Lives);
        Assert.True(play.Shows("handHurt"));
        play.Do("wait 2");
        Assert.Contains("plays cactusHit", play.Touch("tap", cactus));
        play.Do("wait 3");
        Assert.Equal(0, cactus.m_roleType);

        // Pulling this creature shows the glove, so the cactus that follows leaves the lives at 2.
        play.Touch("swipe", play.Deal(4));
        play.Do("wait 2");
        Assert.True(play.Shows("gloveIcon"));
        play.Touch("swipe", play.Deal(5));
        play.Do("wait 0.5");
        Assert.Equal(2, play.Lives);
        Assert.True(play.Shows("gloveHurt"));
    }

    [Fact]
    public void A_tapped_bomb_costs_three_lives_and_ends_the_game()
    {
        var play = Play.Started("game1");
        Hole bomb = play.Deal(7);
        Assert.Contains("plays bombHit", play.Touch("tap", bomb));
        play.Do("wait 0.3");
        // Lives are unchanged 0.3 seconds after the tap. All three are lost by the next second.
        Assert.Equal(3, play.Lives);
        Assert.True(play.Shows("blast"));
        play.Do("wait 1");
        Assert.Equal(0, play.Lives);
        Assert.Equal(0, bomb.m_roleType);
        Assert.True(play.Shows("gameOver"));
    }

    [Fact]
    public void A_bomb_left_alone_burns_then_bursts_and_a_pulled_one_is_got_rid_of()
    {
        var play = Play.Started("game1");
        Hole bomb = play.Deal(7);
        play.Do("wait 3.3");
        Assert.True(play.Shows("bombBurning"));
        play.Do("wait 1.5");
        Assert.Equal(0, play.Lives);

        // A new Play resets the saved data and the global state before the second case.
        play = Play.Started("game1");
        Assert.Contains("plays getRidOf", play.Touch("swipe", play.Deal(7)));
        play.Do("wait 5");
        Assert.Equal(3, play.Lives);
    }
}

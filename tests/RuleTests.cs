/*
 * Tests CodeAnimation directly on a lone GameObject, driving UpdateSprite frame by frame with the
 * role code tables. It also tests the level tables' lengths and how Numbers places a value on
 * fewer digits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
    static CodeAnimation Animation(int[] codes)
    {
        // A new scene makes the role object s_objects[0], which the position and sprite checks
        // read.
        Engine.NewScene();
        var go = new GameObject("Role");
        var cAnim = new CodeAnimation();
        // The sprites are named s0 to s99, so a sprite's name gives its index in the array.
        Sprite[] sprites = Enumerable.Range(0, 100).Select(i => new Sprite("s" + i, 1, 1)).ToArray();
        cAnim.Init(go.transform, go.AddComponent<SpriteRenderer>(), sprites, codes, 1, 1, 1, 1, 1, 1);
        return cAnim;
    }

    static int Steps(CodeAnimation cAnim, System.Func<bool> until)
    {
        int frames = 0;
        // The count stops at 1000 frames. An animation that loops forever therefore returns
        // exactly 1000.
        while (!until() && frames < 1000) { cAnim.UpdateSprite(); frames++; }
        return frames;
    }

    [Fact]
    public void An_animation_moves_signals_and_ends_as_its_codes_say_and_a_jump_loops()
    {
        CodeAnimation scratch = Animation(ROLECTRLCODE.m_roleCodes[8]);
        scratch.Start(6);
        // The ranges allow a frame or so of slack around the code timings.
        Assert.InRange(Steps(scratch, () => scratch.m_signal == 1), 4, 6);
        Assert.Equal(0.3f, Engine.s_objects[0].transform.position.y, 2);
        Assert.InRange(Steps(scratch, () => scratch.m_signal == 2), 29, 31);
        Assert.False(scratch.m_bPlaying);
        Assert.Equal("s28", Engine.s_objects[0].GetComponent<SpriteRenderer>().sprite.name);

        CodeAnimation burning = Animation(ROLECTRLCODE.m_roleCodes[7]);
        burning.Start(6);
        // The burning code never stops playing. After 1000 frames it sits at label 6, the label it
        // started from.
        Assert.Equal(1000, Steps(burning, () => !burning.m_bPlaying));
        Assert.Equal(6, burning.m_labelIndex);
    }

    [Fact]
    public void A_trace_arrives_at_its_point_turned_and_scaled()
    {
        CodeAnimation role = Animation(ROLECTRLCODE.m_moleBiteCodes);
        role.Start(1);
        role.StartTrace(new Vector3(1f, 2.1f, 0f), 0.15f, -720f, 0.5f);
        // A trace ends when m_bTrace clears. Then position, turn and scale must all equal the
        // targets given to StartTrace.
        Assert.InRange(Steps(role, () => !role.m_bTrace), 40, 80);
        Transform t = Engine.s_objects[0].transform;
        Assert.Equal(1f, t.position.x, 2);
        Assert.Equal(2.1f, t.position.y, 2);
        Assert.Equal(-720f, t.rotation.eulerAngles.z, 0);
        Assert.Equal(0.5f, t.localScale.x, 2);
    }

    [Fact]
    public void All_ten_level_tables_have_one_length()
    {
        int[][] tables = {
            GAME1LEVELDATA.m_beginners, GAME1LEVELDATA.m_easys, GAME1LEVELDATA.m_normals, GAME1LEVELDATA.m_hards, GAME1LEVELDATA.m_nightmares,
            GAME2LEVELDATA.m_beginners, GAME2LEVELDATA.m_easys, GAME2LEVELDATA.m_normals, GAME2LEVELDATA.m_hards, GAME2LEVELDATA.m_nightmares,
        };
        // The tables are compared only with the first one's length.
        Assert.All(tables, t => Assert.Equal(tables[0].Length, t.Length));
    }

    [Fact]
    public void A_number_wider_than_its_digits_fills_the_digits_there_are()
    {
        var play = new Play("game1");
        Numbers bonusTime = Engine.s_objects.Select(o => o.GetComponent<MainGame>()).First(g => g != null).m_bonusTimeNumbers;
        bonusTime.gameObject.SetActive(true);
        bonusTime.Show(42);
        Assert.Equal(42, play.Number("BonusTime"));
        // Showing 7 across three places with only two digit objects fills Digit1 with the 7.
        // Digit0 is left without a sprite.
        bonusTime.Show(7, 3, false);
        Assert.Equal("7", bonusTime.transform.Find("Digit1").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(bonusTime.transform.Find("Digit0").GetComponent<SpriteRenderer>().sprite);
    }
}

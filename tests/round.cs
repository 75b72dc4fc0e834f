/*
 * Tests of a round of play: serving fruit, firing pens in turn, scoring, combos, golden fruit,
 * misses, ads and the dead-delay timer. Tests drive play with game.play or Engine.Tap and move
 * time with host.wait or Engine.Frame. They then read the scene's score texts, pens and fruit. The
 * helper flying finds the pen in flight, and serve taps until a chosen target comes up.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class round
{
    [Fact]
    public void first_tap_hides_the_start_canvas_serves_fruit_13_and_fires()
    {
        scene0 s = game.start();
        fruit first = s.collection.Fruits[13];
        Assert.False(first.root.activeSelf);
        string said = game.play("tap");
        Assert.False(s.canvas.begin.enabled);
        Assert.True(first.root.activeSelf);
        Assert.Contains("sound: throw", said);
        Assert.False(first.pieces[0].activeSelf);
    }

    [Fact]
    public void pens_fire_in_turn_one_a_tap_and_a_finished_fruit_scores()
    {
        scene0 s = game.start();
        fruit first = s.collection.Fruits[13];
        List<int> fired = new List<int>();
        // Each pass taps twice and then waits 1.2 s. The pen flying after the first tap is
        // recorded, giving the firing order 1, 2, 0, 1, which wraps back to 0 after 2.
        for (int i = 0; i < 4; i++)
        {
            Engine.Tap(null);
            fired.Add(System.Array.FindIndex(s.control.pens, flying));
            // A second tap during a flight must not launch another pen, so exactly one stays
            // flying.
            Engine.Tap(null);
            Assert.Single(s.control.pens, flying);
            host.wait(1.2f);
        }
        Assert.Equal(new[] { 1, 2, 0, 1 }, fired);
        // Four hits finish fruit 13, giving score 1 and +1, and a different fruit is then served.
        Assert.Equal("1", s.score.scoreText.text);
        Assert.Equal("+1", s.score.addText.text);
        Assert.False(first.root.activeSelf);
        Assert.NotSame(first, s.collection.Fruits.Single(f => f.root.activeSelf));
    }

    [Fact]
    public void a_finished_golden_fruit_gives_two_coins()
    {
        scene0 s = game.start();
        // Single requires exactly one golden fruit among the collection.
        fruit gold = s.collection.Fruits.Single(f => f.vang);
        serve(s, gold.pieces[0].transform);
        // The golden fruit also takes four hits: three taps leave coins at 0, and the fourth
        // finishes it for 2.
        game.play("tap", "tap", "tap");
        Assert.Equal("0", s.score.coin.text);
        game.play("tap");
        Assert.Equal("2", s.score.coin.text);
    }

    [Fact]
    public void a_combo_shows_captions_plays_sounds_and_scores_each_stage()
    {
        scene0 s = game.start();
        // Each tap on this fruit advances one combo stage, with captions NICE, GREAT, COMBO and
        // sounds combo1 to combo3. The first stage adds 1, and after all three the score is up by
        // 4, so the last two stages add 3 together.
        serve(s, s.control.combo[0].transform);
        int before = int.Parse(s.score.scoreText.text);
        string said = game.play("tap");
        Assert.Equal("NICE", s.score.text.text);
        Assert.Contains("sound: combo1", said);
        Assert.Equal(before + 1, int.Parse(s.score.scoreText.text));
        said = game.play("tap");
        Assert.Contains(s.control.pens, p => p.activeSelf && p.GetComponent<PenBall>().penn.activeSelf);
        Assert.Equal("GREAT", s.score.text.text);
        Assert.Contains("sound: combo2", said);
        said = game.play("tap");
        Assert.Equal("COMBO", s.score.text.text);
        Assert.Contains("sound: combo3", said);
        Assert.Equal(before + 4, int.Parse(s.score.scoreText.text));
    }

    [Fact]
    public void a_miss_ends_the_round_saves_best_and_coins_and_shows_an_ad()
    {
        scene0 s = game.start(coins: 7);
        game.play("tap", "tap", "tap", "tap", "swing 3");
        // PlayerPrefs is cleared just before the miss, so best 1 and coin 7 read afterwards must
        // be written by the miss itself.
        PlayerPrefs.DeleteAll();
        string said = game.play("tap");
        Assert.True(s.canvas.end.enabled);
        Assert.Equal("*1*", s.score.text.text);
        Assert.Equal(1, PlayerPrefs.GetInt("best"));
        Assert.Equal(7, PlayerPrefs.GetInt("coin"));
        Assert.True(said.Contains("ads: banner shown") || said.Contains("ads: interstitial shown"), said);
        // Once the round has ended, a tap prints nothing and leaves the status unchanged.
        string status = host.status();
        Assert.Equal("", game.play("tap"));
        Assert.Equal(status, host.status());
    }

    [Fact]
    public void ads_are_asked_for_once_a_run_and_the_banner_hides_at_each_load()
    {
        game.start();
        // The banner is kept so the test can check that replay reuses the same object. The
        // interstitial is already loaded after start.
        GoogleMobileAds.Api.BannerView banner = AdsManager.bannerView;
        Assert.True(AdsManager.interstitial.IsLoaded());
        string said = game.play("press replay");
        Assert.Contains("ads: banner hidden", said);
        // Replay hides the banner but loads no ad again, because ads are requested once a run.
        Assert.DoesNotContain("loaded", said);
        Assert.Same(banner, AdsManager.bannerView);
    }

    [Fact]
    public void dead_delay_hides_its_object_after_0_9_s_then_a_pen_can_fire()
    {
        scene0 s = game.start();
        game.play("tap");
        GameObject effect = s.control.pens[0].GetComponent<PenBall>().hitEffect;
        // afterdead is cleared first and is still false at 0.88 s, with the effect still shown.
        // One more frame passes the 0.9 s delay and hides it, after which a tap fires a pen.
        s.control.afterdead = false;
        s.control.StartDeadDelay(effect);
        host.wait(0.88f);
        Assert.True(effect.activeSelf);
        Assert.False(s.control.afterdead);
        Engine.Frame();
        Assert.False(effect.activeSelf);
        Engine.Tap(null);
        Assert.Single(s.control.pens, flying);
    }

    [Fact]
    public void collection_serves_13_first_then_never_13_nor_the_same_twice_near_the_ground()
    {
        scene0 s = game.start();
        // The first getfruit returns fruit 13. The next 300 draws never return 13 and never repeat
        // the previous fruit, and each stays between 3.7 and 5.7 high (5 minus 1.3, 5 plus 0.7),
        // with 0.001 slack for float rounding.
        collection c = collection.collect;
        Assert.Same(s.collection.Fruits[13], c.getfruit());
        fruit last = null;
        for (int i = 0; i < 300; i++)
        {
            fruit f = c.getfruit();
            Assert.NotSame(s.collection.Fruits[13], f);
            Assert.NotSame(last, f);
            Assert.InRange(f.root.transform.position.y, 5 - 1.3f - 0.001f, 5 + 0.7f + 0.001f);
            last = f;
        }
    }

    [Fact]
    public void an_animated_plain_fruit_plays_its_steps_then_scores_its_points()
    {
        scene0 s = game.start();
        fruit f = s.collection.Fruits[5];
        // conmove is true while steps remain, and aftermove runs each one. Counting from 1, the
        // loop ends at 4 steps, with a last aftermove after it.
        f.beginmove();
        int steps = 1;
        while (f.conmove())
        {
            f.aftermove();
            steps++;
        }
        f.aftermove();
        Assert.Equal(4, steps);
        // With no commands, play only runs frames, so the animation lines print. Text after the
        // 13-character prefix "anim fruit5: " must come in order, and the score then equals the
        // fruit's points, with its index back at 0.
        string said = game.play();
        Assert.Equal(new[] { "alldead", "deadl", "deadl2", "dead" }, said.Split('\n').Where(l => l.StartsWith("anim fruit5: ")).Select(l => l.Substring(13).Trim()));
        Assert.Equal(f.points.ToString(), s.score.scoreText.text);
        Assert.Equal(0, f.GetIndex());
    }

    /// <summary>
    /// A pen counts as flying only while it is active and its PenBall move flag is set.
    /// </summary>
    static bool flying(GameObject pen)
    {
        return pen.activeSelf && pen.GetComponent<PenBall>().move;
    }
    /// <summary>
    /// Taps until the fruit whose first target is the given one is served.
    /// </summary>
    static void serve(scene0 s, Transform target)
    {
        // biado.parent is the current target. The 500-tap cap makes a target that never comes up
        // fail the assert instead of looping forever.
        for (int i = 0; i < 500 && s.control.biado.parent != target; i++)
            game.play("tap");
        Assert.Same(target, s.control.biado.parent);
    }
}

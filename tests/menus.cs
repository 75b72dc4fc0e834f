/*
 * Tests of the menu buttons, the shop and saved settings. Each test drives the game with
 * game.start and game.play commands, then checks objects on the scene, PlayerPrefs values and the
 * host.status() summary line. game.start seeds coins and returns the loaded scene, and scene0.now
 * gives the scene after a replay has reloaded it. Status fields are matched as exact substrings,
 * so their order and spacing are fixed by these tests.
 */
using UnityEngine;
using Xunit;

public class menus
{
    [Fact]
    public void replay_starts_a_new_round_keeping_best_and_coins()
    {
        scene0 s = game.start(coins: 9);
        // These commands finish the first served fruit for score 1, then a swing and a tap miss
        // and end the round, so replay follows a round with best 1.
        game.play("tap", "tap", "tap", "tap", "swing 3", "tap", "press replay");
        scene0 again = scene0.now;
        Assert.NotSame(s, again);
        Assert.False(controlmanager.end);
        // After replay the score is back to 0, the seeded 9 coins carry over, and the start canvas
        // is on again.
        Assert.Contains("score=0 add= coins=9 shopcoins=9 text=\"\" start=on end=off", host.status());
        // A swing and a tap miss at once, ending the new round at 0. The end caption still reads
        // *1*, and best stays 1, so a lower score doesn't overwrite it.
        game.play("swing 3", "tap");
        Assert.False(again.canvas.begin.enabled);
        Assert.Equal("*1*", again.score.text.text);
        Assert.Equal(1, PlayerPrefs.GetInt("best"));
    }

    [Theory]
    [InlineData("sound")]
    [InlineData("3d")]
    public void a_toggle_flips_its_flag_and_sprite_is_saved_and_holds_at_the_next_load(string toggle)
    {
        game.start();
        // The toggle is pressed before the first tap, so that tap's output shows whether the throw
        // sound plays. Replay then reloads, and the flag is read from the reloaded scene.
        string said = game.play("press " + toggle, "tap", "press replay");
        Assert.Equal(0, PlayerPrefs.GetInt(toggle));
        // Only turning sound off removes the throw sound; with 3d off it still plays.
        Assert.Equal(toggle == "sound", !said.Contains("sound: throw"));
        Assert.Contains(toggle + "=" + toggle + "-off", host.status());
        Assert.False(toggle == "sound" ? scene0.now.control.sound : scene0.now.control.threed);
    }

    [Fact]
    public void buy_opens_the_shop_and_a_tab_puts_its_panel_right_behind_the_background()
    {
        scene0 s = game.start();
        game.play("press buy");
        Assert.True(s.canvas.buy.enabled);
        Transform shop = s.canvas.buy.transform;
        game.play("tab maps");
        // In uGUI later children draw over earlier ones, so the chosen tab's panel at index 1 sits
        // just above the background at index 0.
        Assert.Same(s.button.background.transform, shop.GetChild(0));
        Assert.Same(s.layout.panel2.transform, shop.GetChild(1));
        game.play("tab pens");
        Assert.Same(s.layout.panel1.transform, shop.GetChild(1));
    }

    [Fact]
    public void a_pen_costs_50_coins_then_picking_it_reloads_with_its_colour()
    {
        // With 60 coins, pen 4 costs 50 and leaves 10, too few for pen 5, which stays locked.
        game.start(coins: 60);
        game.play("pen 4");
        Assert.Equal(1, PlayerPrefs.GetInt("p4"));
        game.play("pen 5");
        Assert.Contains("shopcoins=10 ", host.status());
        Assert.Contains(",pen4,pen5-locked ", host.status());
        // Pressing a pen already owned selects it: its index is saved as pen and the reloaded
        // scene uses its colour.
        game.play("pen 4");
        Assert.Equal(4, PlayerPrefs.GetInt("pen"));
        Assert.Equal(Color.yellow, scene0.now.customize.penMaterial.color);
    }

    [Fact]
    public void a_map_costs_200_coins_then_picking_it_applies_its_materials_and_decoration()
    {
        // 399 coins buy map 3 for 200 and leave 199, one short of map 4.
        game.start(coins: 399);
        game.play("map 3", "map 4");
        Assert.Contains("shopcoins=199 ", host.status());
        Assert.Contains(",map3,map4-locked", host.status());
        game.play("map 3");
        customize c = scene0.now.customize;
        Assert.Equal("wall3", c.tuong[1].GetComponent<MeshRenderer>().material.name);
        Assert.Equal("background3", c.background.GetComponent<MeshRenderer>().material.name);
        Assert.Equal("ceiling3", c.tran.GetComponent<MeshRenderer>().material.name);
        Assert.True(c.map[3].decorate.activeSelf);
        Assert.False(c.map[1].decorate.activeSelf);
    }

    [Fact]
    public void rate_opens_the_store_page()
    {
        game.start();
        Assert.Contains("url: market://details?id=", game.play("press rate"));
    }

    [Fact]
    public void share_starts_the_send_intent_from_the_current_activity()
    {
        game.start();
        string output = game.play("press share");
        Assert.Contains("android: com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent[setAction(android.content.Intent.ACTION_SEND), putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(android.provider.MediaStore$Images$Media.insertImage(com.unity3d.player.UnityPlayer.currentActivity[getContentResolver()], /sdcard/expl.jpg, expl, ))), setType(image/jpeg)])", output);
        Assert.DoesNotContain("file://", output);
    }

    [Fact]
    public void free_items_show_unlocked_on_a_first_run()
    {
        game.start();
        // On a first run pens 0 to 2 and maps 0 to 2 are free and unlocked.
        Assert.Contains("pens=pen0,pen1,pen2,pen3-locked,pen4-locked,pen5-locked maps=map0,map1,map2,map3-locked,map4-locked", host.status());
    }
}

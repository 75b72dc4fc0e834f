// Drives the game through the example's scene as a player does. Tests run one at a time: the
// scripts keep statics, so each test begins a run of its own.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class game
{
    static StringWriter output;

    /// <summary>
    /// A new run: PlayerPrefs holds only the given coins, the static flags are as at launch.
    /// </summary>
    public static scene0 start(int coins = 0)
    {
        PlayerPrefs.DeleteAll();
        if (coins > 0)
            PlayerPrefs.SetInt("coin", coins);
        controlmanager.end = false;
        controlmanager.penhien = false;
        output = new StringWriter();
        Console.SetOut(output);
        host.start();
        return scene0.now;
    }
    /// <summary>
    /// Plays the example's commands; answers what was printed since the last call.
    /// </summary>
    public static string play(params string[] commands)
    {
        foreach (string c in commands)
            Assert.True(host.run(c), c);
        string said = output.ToString();
        output.GetStringBuilder().Clear();
        return said;
    }
}

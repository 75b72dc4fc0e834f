// The host's part: registers scene 0 with the stand-in's loop, loads it, then plays the player's
// actions read from standard input, one a line, and prints a status line after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class host
{
    public const string commands = "commands: tap | swing X | press replay|buy|rate|share|3d|sound | tab pens|maps | pen N | map N | wait S";

    public static void Main()
    {
        start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!run(line))
                Console.WriteLine(commands);
            Console.WriteLine(status());
        }
    }
    public static void start()
    {
        Engine.Register(0, scene0.build);
        Engine.Load(0);
    }
    /// <summary>
    /// Plays one command; false when it is none of the commands.
    /// </summary>
    public static bool run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        scene0 s = scene0.now;
        float f;
        int n;
        GameObject o;
        if (w.Length == 1 && w[0] == "tap")
        {
            // A tap off UI, then frames until the pens are at rest.
            Engine.Tap(null);
            wait(1.2f - Engine.frameTime);
            return true;
        }
        if (w.Length != 2)
            return false;
        if (s.ui.TryGetValue(w[0] + " " + w[1], out o))
        {
            Engine.Tap(o);
            return true;
        }
        bool number = float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out f);
        if (w[0] == "swing" && number)
        {
            // Stands for the fruit's swing, which the plain Animator does not play.
            s.holder.transform.position = new Vector3(f, 0, 0);
            return true;
        }
        if (w[0] == "wait" && number)
        {
            wait(f);
            return true;
        }
        Transform panel = w[0] == "pen" ? s.layout.panel1.transform : w[0] == "map" ? s.layout.panel2.transform : null;
        if (panel != null && int.TryParse(w[1], out n) && n >= 0 && n < panel.childCount)
        {
            Engine.Tap(panel.GetChild(n).gameObject);
            return true;
        }
        return false;
    }
    public static void wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Engine.frameTime); i > 0; i--)
            Engine.Frame();
    }
    public static string status()
    {
        scene0 s = scene0.now;
        Color pen = s.customize.penMaterial.color;
        return "score=" + s.score.scoreText.text + " add=" + s.score.addText.text + " coins=" + s.score.coin.text
            + " shopcoins=" + s.score.coin2.text + " text=\"" + s.score.text.text + "\""
            + " start=" + on(s.canvas.begin) + " end=" + on(s.canvas.end) + " shop=" + on(s.canvas.buy)
            + " sound=" + s.button.soundToggle.GetComponent<Image>().sprite.name
            + " 3d=" + s.button.threedToggle.GetComponent<Image>().sprite.name
            + " pen=" + string.Join(",", new float[] { pen.r, pen.g, pen.b }.Select(c => c.ToString(CultureInfo.InvariantCulture)))
            + " map=" + s.customize.tuong[0].GetComponent<MeshRenderer>().material.name
            + " pens=" + sprites(s.layout.panel1.transform) + " maps=" + sprites(s.layout.panel2.transform);
    }
    static string on(Behaviour b)
    {
        return b.enabled ? "on" : "off";
    }
    static string sprites(Transform panel)
    {
        return string.Join(",", Enumerable.Range(0, panel.childCount).Select(i => panel.GetChild(i).GetComponent<Image>().sprite.name));
    }
}

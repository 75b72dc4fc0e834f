// The host's part: scene 0 built in code as the Unity scene held it. Art is blank placeholders:
// sprites, clips and materials that carry only a name.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Holds the scripts and objects of scene 0, so the host and the tests can reach them through
/// scene0.now without searching the scene.
/// </summary>
public class scene0
{
    /// <summary>
    /// The scene last built; a scene load builds a new one.
    /// </summary>
    public static scene0 now;
    public GameObject holder;
    public collection collection;
    public controlmanager control;
    public score score;
    public canvas canvas;
    public button button;
    public layout layout;
    public customize customize;
    /// <summary>
    /// The UI buttons by the command that taps them, such as "press replay" or "tab maps".
    /// </summary>
    public Dictionary<string, GameObject> ui = new Dictionary<string, GameObject>();

    public static void build()
    {
        // Engine.Load calls this with its loading flag set, and Engine.Awaken does nothing while
        // that flag is set. So the fields below can be filled in after each AddComponent, before
        // any script gets Awake.
        now = new scene0();
    }

    scene0()
    {
        // The fruits are children of holder, so the host's swing command, which sets holder's x,
        // moves every fruit at once.
        holder = make("fruits", null, 0);
        collection = make("collection", null, 0).AddComponent<collection>();
        // A BoxCollider is a unit box by default, and two boxes meet only when every axis differs
        // by less than 1. A pen at y 0 therefore reaches a fruit's giua box, at y 5 under holder,
        // only once it is within 1 of y 5 and of holder's x.
        collection.groundTransform = make("ground", null, 5).transform;
        collection.Fruits = new fruit[14];
        for (int i = 0; i < 14; i++)
            collection.Fruits[i] = makefruit(i);

        GameObject launcher = make("launcher", null, 0);
        GameObject hit = make("hit", null, 0);
        // The one hit object, with its ParticleSystem, is shared by all three pens as hitEffect,
        // and it starts inactive.
        hit.AddComponent<ParticleSystem>();
        hit.SetActive(false);
        control = make("controlmanager", null, 0).AddComponent<controlmanager>();
        control.pens = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            control.pens[i] = make("pen" + i, launcher.transform, 0);
            // The pen's box is what meets fruit and biachan boxes in Engine's trigger check.
            control.pens[i].AddComponent<BoxCollider>();
            PenBall ball = control.pens[i].AddComponent<PenBall>();
            ball.penn = make("penn", control.pens[i].transform, 0);
            ball.hitEffect = hit;
        }
        control.biado = make("biado", null, 0).transform;
        control.combo = new GameObject[3];
        for (int i = 0; i < 3; i++)
            control.combo[i] = make("combo" + i, holder.transform, 5);
        // It is kept in no field; its box at y 10 lies above the fruits at y 5.
        make("biachan", null, 10).AddComponent<BoxCollider>();

        canvas = make("canvases", null, 0).AddComponent<canvas>();
        // The host's status line reads the enabled flag of these three Canvases as start, end and
        // shop.
        canvas.begin = make("start", null, 0).AddComponent<Canvas>();
        canvas.end = make("end", null, 0).AddComponent<Canvas>();
        canvas.buy = make("shop", null, 0).AddComponent<Canvas>();

        GameObject scoring = make("score", null, 0);
        scoring.AddComponent<AudioSource>();
        score = scoring.AddComponent<score>();
        score.scoreText = text("score", "0");
        score.coin = text("coin", "0");
        score.text = text("text", "");
        score.addText = text("add", "");
        score.addText.gameObject.AddComponent<Animator>();
        score.coin2 = text("coin2", "0");
        // combo1 to combo3 sit at indices 0 to 2.
        score.source = new AudioClip[] { named<AudioClip>("combo1"), named<AudioClip>("combo2"), named<AudioClip>("combo3") };

        GameObject thrower = make("input", null, 0);
        thrower.AddComponent<AudioSource>().clip = named<AudioClip>("throw");
        thrower.AddComponent<input>();
        // Making the EventSystem sets EventSystem.current, so after each load it is this scene's.
        make("EventSystem", null, 0).AddComponent<EventSystem>();
        make("AdsManager", null, 0).AddComponent<AdsManager>();

        Transform shop = canvas.buy.transform;
        layout = make("layout", null, 0).AddComponent<layout>();
        // The sprites are named from the kind and index, such as pen0-locked and pen0, giving 6
        // pens and 5 maps.
        layout.pensData = items("pen", 6);
        layout.mapsData = items("map", 5);
        // The host's pen N and map N commands tap child N of these panels, so N must be below the
        // child count at that time.
        layout.panel1 = make("panel1", shop, 0);
        layout.panel2 = make("panel2", shop, 0);
        // The item template lies outside the shop. In the UI stub, Button.Clone gives each copy
        // its own empty onClick, so a copy does not share the template's listeners.
        layout.button = make("item", null, 0);
        layout.button.AddComponent<Button>();
        layout.button.AddComponent<Image>();

        button = make("menu", null, 0).AddComponent<button>();
        button.background = make("background", shop, 0);
        // Since it is made after panel1 and panel2, this moves it to the front of shop's children,
        // ahead of both panels.
        button.background.transform.SetAsFirstSibling();
        button.soundOnSprite = named<Sprite>("sound-on");
        button.soundOffSprite = named<Sprite>("sound-off");
        button.threedOnSprite = named<Sprite>("3d-on");
        button.threedOffSprite = named<Sprite>("3d-off");
        // The object is named sound, from the command's second word, and its sprite starts as
        // sound-on, which the status line reports.
        button.soundToggle = uibutton("press sound", button.soundoff);
        button.soundToggle.AddComponent<Image>().sprite = button.soundOnSprite;
        button.threedToggle = uibutton("press 3d", button.threed);
        button.threedToggle.AddComponent<Image>().sprite = button.threedOnSprite;
        uibutton("press replay", button.replay);
        uibutton("press buy", button.buy);
        uibutton("press rate", button.rate);
        uibutton("press share", button.share);
        // The lambda reads layout when the tab is tapped; layout is already set by this point
        // either way.
        uibutton("tab pens", () => button.order(layout.panel1));
        uibutton("tab maps", () => button.order(layout.panel2));

        customize = make("customize", null, 0).AddComponent<customize>();
        customize.map = new MapTheme[5];
        for (int i = 0; i < 5; i++)
        {
            customize.map[i] = new MapTheme { tuong = named<Material>("wall" + i), backgroundMaterial = named<Material>("background" + i), tran = named<Material>("ceiling" + i) };
            // Only maps 1 and 3 get a decoration object; for maps 0, 2 and 4 decorate stays null.
            if (i % 2 == 1)
                customize.map[i].decorate = make("decoration" + i, null, 0);
        }
        // The material's color starts as the all-zero default Color, so the status line shows
        // pen=0,0,0 until something sets it.
        customize.penMaterial = named<Material>("pen");
        // tuong[0] is the surface whose material name the status line prints as map.
        customize.tuong = new GameObject[] { surface("wall-left"), surface("wall-right") };
        customize.background = surface("backdrop");
        customize.tran = surface("ceiling");
    }

    /// <summary>
    /// Fruits[13], served first, is plain with no Animator and 1 point, as are 0 to 4 and 12; 5 to 8
    /// have an Animator on the root, 9 (golden) and 10 (combo) too; 11 has a child PINYA with one.
    /// </summary>
    fruit makefruit(int i)
    {
        fruit f = new fruit();
        f.root = make("fruit" + i, holder.transform, 5);
        f.container = make("giua", f.root.transform, 0);
        f.container.AddComponent<BoxCollider>();
        f.pieces = new GameObject[3];
        for (int j = 0; j < 3; j++)
            f.pieces[j] = make("piece" + j, f.root.transform, 0);
        // Points are 1 plus the index modulo 3 for every fruit but 13: fruit 4 gives 2, fruit 5
        // gives 3, and fruits 9 and 12 give 1.
        f.points = i == 13 ? 1 : 1 + i % 3;
        f.vang = i == 9;
        f.iscombo = i == 10;
        if (i >= 5 && i <= 10)
            f.root.AddComponent<Animator>();
        if (i == 11)
            make("PINYA", f.root.transform, 0).AddComponent<Animator>();
        if (f.iscombo)
            f.text = new string[] { "NICE", "GREAT", "COMBO" };
        // Inactive roots are left out of Engine's trigger check, so a fruit's giua box counts only
        // once the root is activated.
        f.root.SetActive(false);
        return f;
    }
    button1[] items(string kind, int count)
    {
        button1[] data = new button1[count];
        for (int i = 0; i < count; i++)
            data[i] = new button1 { lockedSprite = named<Sprite>(kind + i + "-locked"), unlockedSprite = named<Sprite>(kind + i) };
        return data;
    }
    GameObject uibutton(string command, UnityAction click)
    {
        // The command needs a second word: for example, press replay makes an object named replay.
        GameObject o = make(command.Split(' ')[1], null, 0);
        o.AddComponent<Button>().onClick.AddListener(click);
        // A repeated command replaces the earlier entry.
        ui[command] = o;
        return o;
    }
    Text text(string name, string shown)
    {
        Text t = make(name, null, 0).AddComponent<Text>();
        t.text = shown;
        return t;
    }
    GameObject surface(string name)
    {
        GameObject o = make(name, null, 0);
        o.AddComponent<MeshRenderer>();
        return o;
    }
    /// <summary>
    /// Art assets are made with new, so T needs a parameterless constructor; only the name is set.
    /// </summary>
    static T named<T>(string name) where T : Object, new()
    {
        T art = new T();
        art.name = name;
        return art;
    }
    static GameObject make(string name, Transform parent, float y)
    {
        GameObject o = new GameObject(name);
        // A null parent leaves the object at the root, and y is then its position within the
        // scene.
        o.transform.SetParent(parent);
        o.transform.localPosition = new Vector3(0, y, 0);
        return o;
    }
}

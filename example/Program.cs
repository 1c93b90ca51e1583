// The start: does the engine's part for this game and no more. It builds the objects that the
// Unity scene would hold, runs frames and takes typed commands that stand for taps.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Every label made by Label, so that State can print the ones shown; Build clears it because
    /// Reset destroys the old objects.
    /// </summary>
    static List<Text> texts = new List<Text>();
    static PlayerCtrl player;
    /// <summary>
    /// The gift panel's field, which the type command fills.
    /// </summary>
    static InputField input;

    public static void Main()
    {
        bool quit = false;
        // Application.Quit raises quitting, so the loop stops before it reads another line.
        Application.quitting += () => quit = true;
        Build();
        Console.WriteLine(State());
        string line;
        // Ends at the end of input as well, when ReadLine gives null.
        while (!quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line));
    }

    /// <summary>Builds the scene under an inactive root, wires it, then activates it.</summary>
    public static GameObject Build()
    {
        // Lets Build run more than once: every old root is destroyed and time, time scale and
        // mouse are reset.
        Engine.Reset();
        texts.Clear();
        GameObject root = new GameObject("Root");
        // In the stub, AddComponent wakes a script only when its object is active in hierarchy, so
        // no Awake or OnEnable runs until root is activated below; by then every field is set, for
        // example the ScoreText that GameCtrl.Awake writes through SetScore.
        root.SetActive(false);

        GameObject camera = Add(root.transform, "Main Camera").gameObject;
        camera.AddComponent<Camera>();
        camera.AddComponent<ScreenEffect>().curShader = Resources.Load<Shader>("GrayScale");
        tk2dCamera tk2d = camera.AddComponent<tk2dCamera>();

        GameCtrl game = Add(root.transform, "GameCtrl").gameObject.AddComponent<GameCtrl>();
        game.FloorMaterial = new Material(Resources.Load<Shader>("Floor"));

        player = Add(root.transform, "Player").gameObject.AddComponent<PlayerCtrl>();
        player.transform.position = new Vector3(0, 0.5f, 0);
        player.GameCamera = tk2d;
        player._player = Add(player, "_player");
        player.ExplodeEF = Add(player, "ExplodeEF").gameObject.AddComponent<ParticleSystem>();
        player.Skin_Pref = new[] { new GameObject("Ball0"), new GameObject("Ball1") };

        SceneManager scenes = Add(root.transform, "Canvas").gameObject.AddComponent<SceneManager>();
        GameScene menu = Panel<GameScene>(scenes, "Game");
        menu.FingerTran = Add(menu, "Finger");
        menu.RecordTran = Add(menu, "Record");
        game.ScoreText = Label(menu, "Score");
        menu.ScoreTran = game.ScoreText.transform;
        menu.TipTran = Add(menu, "Tip");
        menu.Btn_Ball = Button(menu, "Btn_Ball");
        // A bare tap on Btn_Ball opens the Collection panel through this listener.
        menu.Btn_Ball.GetComponent<Button>().onClick.AddListener(menu.OpenCollection);
        menu.Btn_Share = Button(menu, "Btn_Share");
        menu.Btn_Shop = Button(menu, "Btn_Shop");
        menu.Btn_Gift = Button(menu, "Btn_Gift");
        menu.tjminiCtr = Add(menu, "tjmini");

        CollectionScene collection = Panel<CollectionScene>(scenes, "Collection");
        collection.ToggleText = new[] { Label(collection, "SkinToggle"), Label(collection, "PlatformToggle") };
        Transform skins = Add(collection, "SkinPage"), platforms = Add(collection, "PlatformPage");
        collection.Page = new[] { skins.gameObject, platforms.gameObject };
        // The skin page starts shown and the platform page hidden.
        platforms.gameObject.SetActive(false);
        Add(skins, "Skin0");
        Add(skins, "Skin1");
        // Six platform items, Platform0 to Platform5, each with an icon and a buy marker.
        for (int i = 0; i < 6; i++)
        {
            UIPlatform item = Add(platforms, "Platform" + i).gameObject.AddComponent<UIPlatform>();
            item.Icon = Add(item, "Icon").gameObject.AddComponent<Image>();
            item.ShowBuy = Add(item, "ShowBuy").gameObject;
        }
        collection.SkinChoose = Add(collection, "SkinChoose");
        collection.PlatformChoose = Add(collection, "PlatformChoose");
        collection.GoldIcon = Add(collection, "GoldIcon");
        collection.watchAdGo = Add(collection, "WatchAd");

        ShopScence shop = Panel<ShopScence>(scenes, "Shop");

        GiftPackageScence gift = Panel<GiftPackageScence>(scenes, "Gift");
        gift.promptText = Label(gift, "Prompt");
        input = gift.inputField = Add(gift, "Input").gameObject.AddComponent<InputField>();

        ReviveScene revive = Panel<ReviveScene>(scenes, "Revive");
        revive.CircleTran = Add(revive, "Circle");
        revive.TimeText = Label(revive, "Time");

        // SceneManager indexes this array by SceneName, so the order has to stay Game, Collection,
        // Shop, Gift, Revive.
        scenes.Scenes = new SceneCtrl[] { menu, collection, shop, gift, revive };
        root.SetActive(true);
        return root;
    }

    static Transform Add(Component parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go.transform;
    }

    static Transform Button(Component parent, string name)
    {
        Transform button = Add(parent, name);
        button.gameObject.AddComponent<Button>();
        return button;
    }

    static Text Label(Component parent, string name)
    {
        Text text = Add(parent, name).gameObject.AddComponent<Text>();
        texts.Add(text);
        return text;
    }

    static T Panel<T>(SceneManager scenes, string name) where T : SceneCtrl, new()
    {
        T panel = Add(scenes, name).gameObject.AddComponent<T>();
        // Only the Game panel starts active; the others, being inactive, get their Awake only when
        // first activated.
        panel.gameObject.SetActive(name == "Game");
        return panel;
    }

    /// <summary>Runs one typed command and gives what it prints.</summary>
    public static string Command(string line)
    {
        // At most three words: a verb or object name, a method, then the rest as one argument,
        // which may hold spaces.
        string[] words = line.Trim().Split(' ', 3);
        switch (words[0])
        {
            case "mouse":
                // Only x is set; the raycast filters in Hit read x and y.
                Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), 0, 0);
                break;
            case "key":
                // Only names in KeyCode parse, Escape here; the key counts as down during exactly
                // the one frame run here, as each frame clears the keys at its end.
                Input.Press(Enum.Parse<KeyCode>(words[1]));
                Engine.Run(Engine.FrameLength);
                break;
            case "type":
                // Takes the trimmed line after "type ", so "type a b" gives "a b" and a bare
                // "type" gives an empty text.
                input.text = line.Trim().Length > 5 ? line.Trim().Substring(5) : "";
                break;
            case "wait":
                // Seconds become whole frames: "wait 1" runs 50 frames of 0.02.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            default:
                // Any other first word names the target; Find reaches only active objects and
                // takes the first of that name.
                GameObject target = GameObject.Find(words[0]);
                if (!Hit(target))
                    return "nothing was hit\n" + State();
                // One word is a tap: it clicks the object's Button, and an object without one just
                // gives the state.
                if (words.Length == 1)
                    target.GetComponent<Button>()?.onClick.Invoke();
                else
                    target.SendMessage(words[1], words.Length > 2 ? Arg(words[2]) : null);
                break;
        }
        return State();
    }

    /// <summary>What Unity's raycaster would reach: shown, with no zero scale, and every filter on the way letting it through.</summary>
    static bool Hit(GameObject target)
    {
        if (!Visible(target))
            return false;
        // Walks from the target up to the root, asking every filter on each object with the mouse
        // point and no camera.
        for (Transform t = target.transform; t != null; t = t.parent)
            foreach (ICanvasRaycastFilter filter in t.gameObject.GetComponents<ICanvasRaycastFilter>())
                if (!filter.IsRaycastLocationValid(new Vector2(Input.mousePosition.x, Input.mousePosition.y), null))
                    return false;
        return true;
    }

    static bool Visible(GameObject target)
    {
        if (target == null || !target.activeInHierarchy)
            return false;
        // A zero x or y scale on the object or any parent hides it.
        for (Transform t = target.transform; t != null; t = t.parent)
            if (t.localScale.x == 0 || t.localScale.y == 0)
                return false;
        return true;
    }

    /// <summary>
    /// Order matters: "true" gives a bool, "1.5" a float, the name of an active object its
    /// Transform, and anything else the word itself.
    /// </summary>
    static object Arg(string word)
    {
        if (bool.TryParse(word, out bool b))
            return b;
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
            return f;
        GameObject named = GameObject.Find(word);
        return named != null ? named.transform : word;
    }

    /// <summary>Gold, the ball's position, each active panel with its alpha, and the shown texts.</summary>
    public static string State()
    {
        // Gold comes from PlayerPrefs, so it shows what is saved.
        List<string> parts = new List<string> { "gold " + GameManager.Gold, "ball " + player.transform.position };
        foreach (SceneCtrl scene in SceneManager.instance.Scenes)
            if (scene.gameObject.activeInHierarchy)
                parts.Add(scene.gameObject.name + " " + scene.CG.alpha.ToString("0.##", CultureInfo.InvariantCulture));
        foreach (Text text in texts)
            if (Visible(text.gameObject))
                parts.Add(text.gameObject.name + " \"" + text.text + "\"");
        return string.Join(" | ", parts);
    }
}

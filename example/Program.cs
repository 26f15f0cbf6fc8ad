// Plays the Unity player's part in a console: builds the two scenes, runs frames, feeds touches and clicks,
// opens views as the game's board and buttons would, and prints. The game does its own work.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Each simulated frame advances this much time. "wait 1" runs about ten frames, and float
    /// rounding decides the last one.
    /// </summary>
    const float FrameSeconds = 0.1f;
    /// <summary>
    /// These count how many entries of ObdetecSDK.Events and AudioSource.Played "state" has already
    /// printed, so each state command lists only new ones.
    /// </summary>
    static int eventsShown;
    static int soundsShown;

    static void Main()
    {
        // The invariant culture makes float.Parse of the typed numbers and all printed numbers use
        // a dot on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Scene 0 gets a Slider placed under a Loading object and handed to its sld field. Scene 1
        // holds only the GameManager.
        EngineLoop.Scenes[0] = () =>
        {
            Slider bar = new GameObject("Slider").AddComponent<Slider>();
            Loading loading = new GameObject("Loading").AddComponent<Loading>();
            bar.transform.SetParent(loading.transform);
            loading.sld = bar;
        };
        EngineLoop.Scenes[1] = () => new GameObject("GameManager").AddComponent<GameManager>();
        SceneManager.LoadSceneAsync(0);
        // Frames run until the scene 1 GameManager has woken and set instance. The slider's
        // progress is printed each frame while it exists.
        while (GameManager.instance == null)
        {
            EngineLoop.Frame(FrameSeconds);
            GameObject bar = GameObject.Find("Slider");
            if (bar != null)
            {
                // The value is truncated, not rounded: 0.456 prints "Loading 45%".
                Console.WriteLine("Loading " + (int)(bar.GetComponent<Slider>().value * 100) + "%");
            }
        }
        // This gives the game one more frame before the first command is read.
        EngineLoop.Frame(FrameSeconds);
        Console.WriteLine("The game is up. Commands: wait, touch, click, slide, open, set, call, show, state, quit.");
        string line;
        // Input ends at end of stream or at "quit". Blank lines and lines starting with # are
        // skipped without being echoed.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            // Figures is taken before and after each command and gives the same keys both times,
            // so the lookup of before[figure.Key] finds every key. Only values that changed are
            // printed.
            Dictionary<string, string> before = Figures();
            // A failing command prints its message and skips that frame, but the change report
            // below still runs. Missing arguments surface here as an index error.
            try
            {
                Run(words);
                EngineLoop.Frame(FrameSeconds);
            }
            catch (Exception e)
            {
                Console.WriteLine("  failed: " + e.Message);
            }
            foreach (KeyValuePair<string, string> figure in Figures())
            {
                if (before[figure.Key] != figure.Value)
                {
                    Console.WriteLine("  " + figure.Key + ": " + before[figure.Key] + " -> " + figure.Value);
                }
            }
        }
        EngineLoop.Quit();
        Console.WriteLine("Quit; the game saved.");
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "wait":
                // The limit is parsed again on every pass.
                for (float t = 0; t < float.Parse(w[1]); t += FrameSeconds)
                {
                    EngineLoop.Frame(FrameSeconds);
                }
                break;
            case "touch":
                // Any word other than "began" or "moved" counts as Ended.
                TouchPhase phase = w[1] == "began" ? TouchPhase.Began : w[1] == "moved" ? TouchPhase.Moved : TouchPhase.Ended;
                EngineLoop.Touch(phase, new Vector2(float.Parse(w[2]), float.Parse(w[3])));
                break;
            case "click":
                Button button = Under(w[1]).GetComponent<Button>();
                // Like a real tap, the click does nothing on an inactive or non-interactable
                // button. The return leaves Run, and Main still runs its frame.
                if (!button.gameObject.activeInHierarchy || !button.interactable)
                {
                    Console.WriteLine("  " + w[1] + " is not active and interactable");
                    return;
                }
                button.onClick.Invoke();
                break;
            case "slide":
                Under(w[1]).GetComponent<Slider>().value = float.Parse(w[2]);
                break;
            case "open":
                Open(w);
                break;
            case "set":
                // The property is found by its exact name, and the text is converted to its type.
                // An unknown name gives null, and the next line throws.
                PropertyInfo property = typeof(PlayerInfo).GetProperty(w[1]);
                property.SetValue(Singletons<PlayerInfo>.Instance, Convert.ChangeType(w[2], property.PropertyType));
                break;
            case "call":
                // A public PlayerInfo method is tried first, then a GameShip method on the game's
                // ship. Both are invoked with no arguments, so only parameterless methods can be
                // called.
                MethodInfo method = typeof(PlayerInfo).GetMethod(w[1]);
                if (method != null)
                {
                    method.Invoke(Singletons<PlayerInfo>.Instance, null);
                }
                else
                {
                    typeof(GameShip).GetMethod(w[1]).Invoke(GameManager.instance.Ship, null);
                }
                break;
            case "show":
                // With no path, the whole tree under UIRoot is printed.
                Show(w.Length > 1 ? Under(w[1]) : ViewManager.Instance.UIRoot, "  ");
                break;
            case "state":
                foreach (KeyValuePair<string, string> figure in Figures())
                {
                    Console.WriteLine("  " + figure.Key + " = " + figure.Value);
                }
                for (; eventsShown < ObdetecSDK.Events.Count; eventsShown++)
                {
                    Console.WriteLine("  event: " + ObdetecSDK.Events[eventsShown]);
                }
                for (; soundsShown < AudioSource.Played.Count; soundsShown++)
                {
                    Console.WriteLine("  sound: " + AudioSource.Played[soundsShown]);
                }
                break;
            default:
                Console.WriteLine("  unknown command");
                break;
        }
    }

    /// <summary>Opens a view or box as the board and buttons of the game would.</summary>
    static void Open(string[] w)
    {
        // Each case passes the arguments the game gives that view. For example, "open BoxInfo
        // Gold" parses the reward type by name, and "open ItemUnLock 30" hands 30 to both the
        // board item and the box.
        ViewManager views = ViewManager.Instance;
        switch (w[1])
        {
            case "SettingView":
                views.OpenView<SettingView>();
                break;
            case "OpenItemBoxView":
                views.OpenView<OpenItemBoxView>(NumericalFormula.GetBoxItem(), null);
                break;
            case "TaskInfo":
                views.OpenView<MessageBoxView>(MessageBoxViewType.TaskInfo);
                break;
            case "BoxInfo":
                views.OpenView<MessageBoxView>(MessageBoxViewType.BoxInfo, Enum.Parse(typeof(RewardType), w[2]), BoardItem(0));
                break;
            case "ItemUnLock":
                int seconds = int.Parse(w[2]);
                views.OpenView<MessageBoxView>(MessageBoxViewType.ItemUnLock, null, BoardItem(seconds), seconds);
                break;
            case "Seagull":
                views.OpenView<MessageBoxView>(MessageBoxViewType.Seagull);
                break;
            case "SpinInfo":
                views.OpenView<MessageBoxView>(MessageBoxViewType.SpinInfo, BoardItem(0));
                break;
            case "FishStar":
                // The fish is found by the ID in w[2] and saved as caught before its view opens.
                // An unknown ID gives null, which fails at IsGet.
                FishDataItem fish = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().listData.Find(f => f.Data.ID == int.Parse(w[2]));
                fish.IsGet = true;
                views.OpenView<MessageBoxView>(MessageBoxViewType.FishStar, fish, BoardItem(0));
                break;
            default:
                Console.WriteLine("  no such view");
                break;
        }
    }

    /// <summary>Places a box on the main view's board, hidden while its box is open, as a tap on it does.</summary>
    static GridItem BoardItem(int openTime)
    {
        // The item is made under MainView, which GameManager.Start opens. GridItem counts down on
        // the game manager, so an openTime above 0 keeps ticking while the item is hidden.
        GridItem item = UnityEngine.Object.Instantiate(ResourceManager.Load<GridItem>("Prefab/Game/UI/Item/GridItem"),
            ViewManager.Instance.GetView<MainView>().transform);
        item.openTime = openTime;
        item.gameObject.SetActive(false);
        return item;
    }

    /// <summary>
    /// The first path segment may name a parentless scene object, and then the walk starts there;
    /// otherwise it starts at UIRoot. Each segment takes the first child named exactly so or with
    /// "(Clone)" added, so "MainView" also finds "MainView(Clone)".
    /// </summary>
    static Transform Under(string path)
    {
        // Under UIRoot, or under a scene object such as Ship(Clone) or TouchManager.
        string[] names = path.Split('/');
        Transform t = ViewManager.Instance.UIRoot;
        if (GameObject.Find(names[0]) != null && GameObject.Find(names[0]).transform.parent == null)
        {
            t = GameObject.Find(names[0]).transform;
            // A path that is only a root name returns that root itself.
            names = names[1..];
        }
        foreach (string name in names)
        {
            Transform next = null;
            for (int i = 0; i < t.childCount && next == null; i++)
            {
                next = t.GetChild(i).name == name || t.GetChild(i).name == name + "(Clone)" ? t.GetChild(i) : null;
            }
            // A missing segment throws with the whole path in the message.
            t = next ?? throw new ArgumentException("nothing at " + path);
        }
        return t;
    }

    /// <summary>
    /// Prints depth first, two more spaces a level. The "(hidden)" mark reads activeSelf, so the
    /// child of a hidden parent shows no mark.
    /// </summary>
    static void Show(Transform t, string indent)
    {
        string line = indent + t.name + (t.gameObject.activeSelf ? "" : " (hidden)");
        foreach (Text text in t.gameObject.GetComponents<Text>())
        {
            line += " text=\"" + text.text + "\"";
        }
        foreach (Slider slider in t.gameObject.GetComponents<Slider>())
        {
            line += " slider=" + slider.value;
        }
        foreach (Button button in t.gameObject.GetComponents<Button>())
        {
            line += button.interactable ? " [button]" : " [button, off]";
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i), indent + "  ");
        }
    }

    /// <summary>PlayerInfo's figures by name, with the camera and the touch collider.</summary>
    static Dictionary<string, string> Figures()
    {
        // This relies on GameManager.Awake having made TouchManager with the collider as its first
        // child; before that, Find returns null and this throws.
        Transform collider = GameObject.Find("TouchManager").transform.GetChild(0);
        Dictionary<string, string> figures = new Dictionary<string, string>
        {
            ["Camera size"] = Camera.main.orthographicSize.ToString("0.00"),
            ["Camera background"] = Camera.main.backgroundColor.ToString(),
            ["Collider"] = collider.gameObject.activeSelf ? "at " + collider.position : "hidden",
        };
        // Every public instance property of PlayerInfo is turned to text with the invariant
        // culture, so the key set is the same on every call.
        foreach (PropertyInfo p in typeof(PlayerInfo).GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            figures[p.Name] = Convert.ToString(p.GetValue(Singletons<PlayerInfo>.Instance), CultureInfo.InvariantCulture);
        }
        return figures;
    }
}

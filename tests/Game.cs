using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game the way the player does (scene 1 holds one GameObject with GameManager; frames run
/// through EngineLoop), each time with the static state of a new process and its own PlayerPrefs file.
/// </summary>
static class Game
{
    static string prefsFile;

    public static PlayerInfo Player { get { return Singletons<PlayerInfo>.Instance; } }

    /// <summary>The Loading screen's bar, frame by frame, during the last start.</summary>
    public static List<float> LoadingBar = new List<float>();

    public static void Start(bool keepSave = false)
    {
        Fresh();
        if (!keepSave)
        {
            prefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        }
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Slider bar = null;
        EngineLoop.Scenes[0] = () =>
        {
            bar = new GameObject("Slider").AddComponent<Slider>();
            new GameObject("Loading").AddComponent<Loading>().sld = bar;
        };
        EngineLoop.Scenes[1] = () => new GameObject("GameManager").AddComponent<GameManager>();
        SceneManager.LoadSceneAsync(0);
        LoadingBar.Clear();
        while (GameManager.instance == null)
        {
            EngineLoop.Frame(0.1f);
            if (bar != null)
            {
                LoadingBar.Add(bar.value);
            }
        }
        EngineLoop.Frame(0.1f);
    }

    /// <summary>Quits as the player does, then starts again on the same save.</summary>
    public static void Restart()
    {
        EngineLoop.Quit();
        Start(true);
    }

    public static void Run(float seconds, float frame = 0.1f)
    {
        for (float t = 0; t < seconds - 1e-4f; t += frame)
        {
            EngineLoop.Frame(frame);
        }
    }

    static Dictionary<FieldInfo, object> initial;

    /// <summary>Notes every static field of the game and the engine as a new process has it, before any test runs.</summary>
    [ModuleInitializer]
    internal static void NoteInitialState()
    {
        initial = new Dictionary<FieldInfo, object>();
        foreach (Assembly assembly in new[] { typeof(GameManager).Assembly, typeof(EngineLoop).Assembly })
        {
            foreach (Type type in assembly.GetTypes())
            {
                foreach (Type t in new[] { type, type.BaseType })
                {
                    if (t == null || t.ContainsGenericParameters || t.Name.Contains('<'))
                    {
                        continue;
                    }
                    RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsLiteral && !f.IsInitOnly)
                        {
                            initial[f] = f.GetValue(null);
                        }
                    }
                }
            }
        }
    }

    /// <summary>Puts every static field back as a new process has it: objects such as lists anew and empty.</summary>
    public static void Fresh()
    {
        foreach (KeyValuePair<FieldInfo, object> field in initial)
        {
            object v = field.Value;
            field.Key.SetValue(null, v == null || v is ValueType || v is string || v is Delegate ? v : Activator.CreateInstance(v.GetType(), true));
        }
    }

    public static T View<T>() where T : ViewBase { return ViewManager.Instance.GetView<T>(); }

    public static T Box<T>() where T : MessageBoxBase
    {
        return View<MessageBoxView>().transform.Find(typeof(T).Name + "(Clone)").GetComponent<T>();
    }

    /// <summary>Opens a box of MessageBoxView as the board does.</summary>
    public static void Open(params object[] values) { ViewManager.Instance.OpenView<MessageBoxView>(values); }

    /// <summary>A box placed on the main view's board, hidden while its dialog is open.</summary>
    public static GridItem BoardItem(int openTime = 0)
    {
        GridItem item = UnityEngine.Object.Instantiate(ResourceManager.Load<GridItem>("Prefab/Game/UI/Item/GridItem"), View<MainView>().transform);
        item.openTime = openTime;
        item.gameObject.SetActive(false);
        return item;
    }

    public static T At<T>(Component root, string path) where T : Component { return root.transform.Find(path).GetComponent<T>(); }

    public static string Text(Component root, string path) { return At<Text>(root, path).text; }

    public static void Click(Component root, string path) { At<Button>(root, path).onClick.Invoke(); }

    public static int Count(string analyticsEvent) { return ObdetecSDK.Events.FindAll(e => e.Contains(analyticsEvent)).Count; }
}

using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: starts at scene 0, runs frames and hands each typed command to the
/// scripts as the engine would hand on a click, key, hit or trigger.
/// </summary>
public static class Program
{
    /// <summary>
    /// The length of one frame, in seconds.
    /// </summary>
    public const float FrameTime = 0.1f;

    private static readonly string[] GameButtons = { "LetGo", "Pause", "Resume", "Restart", "Nextlevel", "MainMenu" };

    private static readonly string[] IntKeys = { "LevelsUnlocked", "Score", "Sound", "Music", "Blood", "removeads" };

    private static readonly string[] FloatKeys =
        { "zoomslider", "rangeslider", "stabilityslider", "zoomslider1", "rangeslider1", "stabilityslider1" };

    private static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Registers the scenes, loads scene 0 and runs frames until the menu is up and started.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Step();
    }

    /// <summary>
    /// Hands one command to the scripts, then runs one frame.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string command = words[0];
        string arg = words.Length > 1 ? words[1].Trim() : "";
        string[] shot = arg.Split(' ');
        MainMenuManager menu = Find<MainMenuManager>();
        GameManager game = Find<GameManager>();
        GameObject target = Find<Transform>(shot[0] == "civilian" ? "Civilian" : "Terrorist")?.gameObject;
        if (command == "wait" && float.TryParse(arg, out float seconds))
        {
            for (float t = FrameTime / 2; t < seconds; t += FrameTime)
            {
                Step();
            }
            return;
        }
        if (command == "click" && menu != null)
        {
            menu.MainMenu(arg);
        }
        else if (command == "click" && game != null && GameButtons.Contains(arg))
        {
            typeof(GameManager).GetMethod(arg).Invoke(game, null);
        }
        else if (command == "level" && int.TryParse(arg, out int n) && Find<Levels>("Level " + n) != null)
        {
            menu.LevelSelection(n);
        }
        else if (command == "toggle" && Find<Toggle>(arg) != null)
        {
            Find<Toggle>(arg).isOn = !Find<Toggle>(arg).isOn;
        }
        else if (command == "key" && arg == "escape")
        {
            Host.PressKey(KeyCode.Escape);
        }
        else if (command == "shoot" && (shot[0] == "terrorist" || shot[0] == "civilian") && target != null)
        {
            if (shot.Length > 1 && shot[1] == "head")
            {
                GameManager.HeadShot++;
            }
            target.SendMessage("OnHit", new RaycastHit { point = target.transform.position });
        }
        else if (command == "reach" && target != null && Find<Collider>("Enter") != null)
        {
            target.SendMessage("OnTriggerEnter", Find<Collider>("Enter"));
        }
        else if (command == "event" && Find<Transform>(arg) != null)
        {
            Find<Transform>(arg).gameObject.SendMessage("Enable");
        }
        else if (command == "show")
        {
            Show();
        }
        else if (command != "")
        {
            Console.WriteLine("not understood, or not on screen: " + line);
        }
        Step();
    }

    /// <summary>
    /// Runs one frame, and one more after each scene load, so that a new scene has started.
    /// </summary>
    private static void Step()
    {
        string scene;
        do
        {
            scene = SceneManager.GetActiveScene().name;
            Host.Frame(FrameTime);
        }
        while (SceneManager.GetActiveScene().name != scene);
    }

    /// <summary>
    /// The first component of that type on an object on screen, of that name if one is given.
    /// </summary>
    private static T Find<T>(string name = null) where T : Component
    {
        return Host.Objects.Where(o => o.activeInHierarchy && (name == null || o.name == name))
            .Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    private static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject go in Host.Objects.Where(o => o.transform.parent == null))
        {
            Show(go, "  ");
        }
        Console.WriteLine("prefs" + string.Concat(IntKeys.Where(PlayerPrefs.HasKey).Select(k => " " + k + "=" + PlayerPrefs.GetInt(k)))
            + string.Concat(FloatKeys.Where(PlayerPrefs.HasKey).Select(k => " " + k + "=" + PlayerPrefs.GetFloat(k).ToString("0.00"))));
    }

    private static void Show(GameObject go, string indent)
    {
        if (!go.activeSelf)
        {
            return;
        }
        Text text = go.GetComponent<Text>();
        Toggle toggle = go.GetComponent<Toggle>();
        Slider slider = go.GetComponent<Slider>();
        Image image = go.GetComponent<Image>();
        Console.WriteLine(indent + go.name
            + (text != null ? " \"" + text.text + "\"" : "")
            + (toggle != null ? (toggle.isOn ? " on" : " off") : "")
            + (slider != null ? " " + slider.value.ToString("0.00") : "")
            + (image != null ? " [" + image.sprite?.name + "]" : ""));
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Show(go.transform.GetChild(i).gameObject, indent + "  ");
        }
    }
}

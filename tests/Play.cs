using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from cleared preferences and a fresh scene 0, and drives it with the
/// example's commands.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Program.Start();
    }

    /// <summary>
    /// Runs the commands and returns what they wrote.
    /// </summary>
    protected static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Program.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// The live object of that name, a shown one first.
    /// </summary>
    protected static GameObject Get(string name)
    {
        return Host.Objects.OrderBy(o => !o.activeInHierarchy).First(o => o.name == name);
    }

    protected static bool Shown(string name)
    {
        return Host.Objects.Any(o => o.name == name && o.activeInHierarchy);
    }

    protected static string Text(string name)
    {
        return Get(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    /// <summary>
    /// Opens level n from the level list, as newest unlocked level unless told otherwise.
    /// </summary>
    protected static void OpenLevel(int n, int unlocked = 0)
    {
        PlayerPrefs.SetInt("LevelsUnlocked", unlocked > 0 ? unlocked : n);
        Run("click Mission", n > 20 ? "click 2" : "click 1", n > 10 && n <= 20 ? "click Next" : "",
            "level " + n, "wait 1");
    }

    /// <summary>
    /// Opens level n and lets it go.
    /// </summary>
    protected static void StartLevel(int n, int unlocked = 0)
    {
        OpenLevel(n, unlocked);
        Run("click LetGo");
    }
}

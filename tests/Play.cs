using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static singletons: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes through the scripts, as typed commands, with a new player's progress for each test.
public abstract class Play
{
    /// <summary>
    /// A fresh file for each instance, so each test starts from a new player's progress.
    /// </summary>
    private readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

    protected Play()
    {
        Open();
    }

    // Opens the game on the menu, with the progress kept so far.
    protected string Open()
    {
        return Capture(() => Game.Start(prefs));
    }

    // Runs the commands; returns what the last one printed after its echo.
    protected string Run(params string[] commands)
    {
        string printed = "";
        foreach (string command in commands)
        {
            printed = Capture(() => Game.Run(command));
        }
        // With no newline, IndexOf gives -1, so the whole output is kept; with no commands, the
        // result is empty.
        return printed.Substring(printed.IndexOf('\n') + 1);
    }

    // A run of Gameplay with the tutorial done.
    protected string Played(params string[] commands)
    {
        // Set before the click so Gameplay opens past the tutorial.
        PlayerPrefs.SetInt("Tut", 1);
        string opened = Run("click MenuScene.PlayGame");
        return commands.Length == 0 ? opened : Run(commands);
    }

    protected static string[] Times(int count, string command)
    {
        return Array.ConvertAll(new string[count], _ => command);
    }

    private static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            // Restored even when the action throws, so later output still reaches the console.
            Console.SetOut(console);
        }
        Assert.DoesNotContain("Exception", printed.ToString());
        return printed.ToString();
    }
}

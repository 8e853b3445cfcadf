// The example: does the engine's part for Ball Dismount. It loads the scenes that the scripts load, built in code
// (Scenes.cs), steps frames and takes typed commands, one a line, for taps, button clicks and contacts; after each
// it prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from typed lines: Start loads the menu, Run carries out one command and steps
/// frames, and Show prints the visible state after every step.
/// </summary>
public static class Game
{
    /// <summary>
    /// For each Animator, this counts how many of its kept triggers were already printed, so each
    /// step lists only the triggers set since then. It is cleared on each scene load, when the old
    /// animators are gone.
    /// </summary>
    private static readonly Dictionary<Animator, int> triggersShown = new Dictionary<Animator, int>();

    public static void Main()
    {
        Start("playerprefs.json");
        string line;
        // Input stops at its end or at a line that trims to "quit". Every other line, blank ones
        // too, goes to Run.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
        }
    }

    // Starts the game on the menu, keeping the player's progress in prefsFile.
    public static void Start(string prefsFile)
    {
        PlayerPrefs.Use(prefsFile);
        // Reset destroys everything, kept managers too, so a second Start, such as one from a
        // test, begins with no objects, coroutines or time.
        Host.Reset();
        // Host.Frame looks up the loaded scene's name in builders, so both entries are registered
        // before the first load.
        SceneManager.builders["Menu 2.0"] = Scenes.Menu;
        SceneManager.builders["Gameplay"] = Scenes.Gameplay;
        SceneManager.LoadScene("Menu 2.0");
        // One frame lets the pending load run. Step keeps going while frames load scenes, so the
        // menu has woken before it is printed.
        Step(1);
    }

    public static void Run(string line)
    {
        Console.WriteLine("> " + line);
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Do returns null on success or else a message. A message is printed and no frame is
        // stepped.
        string mistake = words.Length == 0 ? "Type a command" : Do(words);
        if (mistake != null)
        {
            Console.WriteLine(mistake);
            return;
        }
        // A wait turns seconds into frames of Host.frameLength, with at least one. At 0.02 s a
        // frame, "wait 1" steps 50 frames, and "wait 0.001" rounds to 0 and steps 1. Any other
        // command steps one frame.
        Step(words[0] == "wait" ? Math.Max(1, (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Host.frameLength)) : 1);
    }

    // Carries out a command, or says what is wrong with it.
    private static string Do(string[] words)
    {
        // The key is the verb plus the number of arguments, so "press Play" becomes "press 1". A
        // wrong argument count falls through to Unknown command.
        string command = words[0] + " " + (words.Length - 1);
        if (command == "click 1")
        {
            // words[1] is Type.Method, such as GameController.finish. The type is looked up in the
            // scripts' assembly, its first active instance is found, and a public parameterless
            // method of that name is invoked. Any missing piece gives the same message.
            string[] handler = words[1].Split('.');
            Type type = typeof(GameController).Assembly.GetType(handler[0]);
            Component script = type == null || handler.Length != 2 ? null : UnityEngine.Object.FindObjectOfType(type);
            MethodInfo method = script?.GetType().GetMethod(handler[1], Type.EmptyTypes);
            if (method == null)
            {
                return "No button runs " + words[1];
            }
            method.Invoke(script, null);
        }
        else if (command == "press 1")
        {
            // Finds an active object by name or path and invokes its Button's onClick listeners,
            // as a click on it would.
            Button button = GameObject.Find(words[1])?.GetComponent<Button>();
            if (button == null)
            {
                return "No button " + words[1];
            }
            button.onClick.Invoke();
        }
        else if (command == "touch 1" && (words[1] == "left" || words[1] == "right"))
        {
            // Fire1 is held for one frame
            Input.mousePosition = new Vector3(Screen.width * (words[1] == "left" ? 0.25f : 0.75f), 0, 0);
            // The tap is one whole Host.Frame with Fire1 down, at a quarter or three quarters of
            // Screen.width (270 or 810 of 1080), then released. Run afterwards steps one more
            // frame.
            Input.fire1 = true;
            Host.Frame();
            Input.fire1 = false;
        }
        else if (command == "wait 1")
        {
            // Only the seconds are checked here, and the waiting is done by Run's Step. Zero,
            // negative numbers and text are refused.
            return float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds > 0 ? null : "Wait how many seconds?";
        }
        else if (command == "collide 2" || command == "trigger 2" || command == "leave 2")
        {
            GameObject a = GameObject.Find(words[1]);
            GameObject b = GameObject.Find(words[2]);
            if (a == null || b == null)
            {
                return "No object " + (a == null ? words[1] : words[2]);
            }
            // "collide" sends OnCollisionEnter2D, "trigger" sends enter and then stay at once, and
            // "leave" sends exit. Each message reaches the scripts of both objects.
            Host.Contact(a, b, words[0] == "collide" ? new[] { "OnCollisionEnter2D" }
                : words[0] == "trigger" ? new[] { "OnTriggerEnter2D", "OnTriggerStay2D" } : new[] { "OnTriggerExit2D" });
        }
        else
        {
            return "Unknown command: " + string.Join(" ", words);
        }
        return null;
    }

    private static void Step(int frames)
    {
        // Runs at least the given number of frames and goes on while the last frame loaded a
        // scene, so a newly built scene gets a frame to Awake and Start before Show.
        for (int i = 0; i < frames || Host.sceneLoaded; i++)
        {
            Host.Frame();
            if (Host.sceneLoaded)
            {
                triggersShown.Clear();
            }
        }
        Show();
    }

    // What a player would see: the texts, the panels shown and the scene's moving parts.
    private static void Show()
    {
        // Only objects active in the hierarchy count, so a child of a hidden panel is not shown.
        List<GameObject> active = Host.objects.Where(o => o.activeInHierarchy).ToList();
        List<string> triggers = new List<string>();
        foreach (Animator animator in Seen<Animator>(active))
        {
            // shown stays 0 for an animator not seen before, so all its triggers are listed the
            // first time.
            triggersShown.TryGetValue(animator, out int shown);
            triggers.AddRange(animator.triggers.Skip(shown).Select(trigger => animator.gameObject.name + " " + trigger));
            triggersShown[animator] = animator.triggers.Count;
        }
        // Each line prints only when it has items. Texts are joined with " | ", and their line
        // breaks show as " / ".
        Print("", " | ", Seen<Text>(active).Where(t => t.enabled).Select(t => t.gameObject.name + ": " + t.text.Trim().Replace("\n", " / ")));
        Print("shown: ", ", ", Scenes.panels.Where(o => o.activeInHierarchy).Select(o => o.name));
        Print("fade: ", ", ", Seen<CanvasGroup>(active).Where(g => g.alpha > 0).Select(g => Number(g.alpha)));
        Print("music: ", ", ", Seen<AudioSource>(active).Where(s => s.isPlaying && s.enabled).Select(s => s.clip.name + " at " + Number(s.volume)));
        Print("bodies: ", ", ", Seen<Rigidbody2D>(active).Select(Body));
        Print("animations: ", ", ", triggers);
        Print("motors: ", ", ", Seen<HingeJoint2D>(active).Select(h => h.gameObject.name + " " + Number(h.motor.motorSpeed)));
        // Only partly filled images, with fillAmount below 1, count as bars, such as the one
        // ReloadBar empties.
        Print("bars: ", ", ", Seen<Image>(active).Where(i => i.fillAmount < 1).Select(i => i.gameObject.name + " " + Number(i.fillAmount)));
        Print("hidden: ", ", ", Seen<SpriteRenderer>(active).Where(s => !s.enabled).Select(s => s.gameObject.name));
        // Extra lines come from Scenes.lines, and an empty string means there is nothing to add.
        Print("", "\n", Scenes.lines.Select(line => line()).Where(line => line != ""));
    }

    private static IEnumerable<T> Seen<T>(List<GameObject> active) where T : Component
    {
        return active.Select(o => o.GetComponent<T>()).Where(c => c != null);
    }

    private static string Body(Rigidbody2D body)
    {
        // An example is "Ball (1.5, -2) moving FreezePositionX": the position to two decimals,
        // "moving" for any non-zero velocity, and the constraints by name when any are set.
        Vector3 at = body.transform.position;
        return body.gameObject.name + " (" + Number(at.x) + ", " + Number(at.y) + ")"
            + (body.velocity.x != 0 || body.velocity.y != 0 ? " moving" : "")
            + (body.constraints != RigidbodyConstraints2D.None ? " " + body.constraints : "");
    }

    public static string Number(float value)
    {
        // Two decimals with a dot, whatever the culture: 1f gives "1" and 0.333f gives "0.33".
        return Math.Round(value, 2).ToString(CultureInfo.InvariantCulture);
    }

    private static void Print(string title, string separator, IEnumerable<string> items)
    {
        string joined = string.Join(separator, items);
        if (joined != "")
        {
            Console.WriteLine(title + joined);
        }
    }
}

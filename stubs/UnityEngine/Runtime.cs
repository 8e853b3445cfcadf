// Stand-in for Unity's runtime services (Time, Input, Screen, PlayerPrefs, Debug) and its audio and animation
// components, not the engine: time is simulated frames, input is set by the host, nothing is heard or drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Host.frameLength; } }
        public static float timeSinceLevelLoad { get { return (float)Host.levelTime; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        // Set by the host while a touch is held.
        public static bool fire1;

        public static bool GetButton(string buttonName)
        {
            return buttonName == "Fire1" && fire1;
        }
    }

    public static class Screen
    {
        public static int width = 1080;
    }

    // Kept in a file (a line of ints and a line of strings, as JSON), so that progress survives a restart.
    public static class PlayerPrefs
    {
        private static string path = "playerprefs.json";
        private static Dictionary<string, int> ints;
        private static Dictionary<string, string> strings;

        // The file the host keeps the prefs in; read again on the next call.
        public static void Use(string file)
        {
            path = file;
            ints = null;
        }

        public static int GetInt(string key) { Load(); return ints.TryGetValue(key, out int value) ? value : 0; }
        public static string GetString(string key) { Load(); return strings.TryGetValue(key, out string value) ? value : ""; }
        public static bool HasKey(string key) { Load(); return ints.ContainsKey(key) || strings.ContainsKey(key); }
        public static void SetInt(string key, int value) { Load(); ints[key] = value; Write(); }
        public static void SetString(string key, string value) { Load(); strings[key] = value; Write(); }
        public static void DeleteKey(string key) { Load(); ints.Remove(key); strings.Remove(key); Write(); }

        private static void Load()
        {
            if (ints != null)
            {
                return;
            }
            string[] lines = File.Exists(path) ? File.ReadAllLines(path) : new[] { "{}", "{}" };
            ints = JsonSerializer.Deserialize<Dictionary<string, int>>(lines[0]);
            strings = JsonSerializer.Deserialize<Dictionary<string, string>>(lines[1]);
        }

        private static void Write()
        {
            File.WriteAllLines(path, new[] { JsonSerializer.Serialize(ints), JsonSerializer.Serialize(strings) });
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool loop;
        // A looping clip plays on until it is stopped; it is heard while the source is active and enabled.
        public bool isPlaying;

        public void Play()
        {
            if (isActiveAndEnabled)
            {
                isPlaying = loop;
                Console.WriteLine("(sound) " + clip.name);
            }
        }
    }

    public class Animator : Behaviour
    {
        // Every trigger set, kept.
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }

    public class SpriteRenderer : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}

namespace UnityEngine.Audio
{
}

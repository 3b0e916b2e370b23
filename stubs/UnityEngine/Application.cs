// Stand-in for the Unity engine (not the engine itself): the application, saved settings, input,
// time, screen and display, as far as src/ and host/ use them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer, Android }

    public static class Application
    {
        /// <summary>The game's target: its ads go through the Android bridge.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.Load(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return Engine.Load(name);
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    /// <summary>Ints by key, kept in PlayerPrefs.txt in the working directory.</summary>
    public static class PlayerPrefs
    {
        public const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, int> prefs;

        private static Dictionary<string, int> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, int>();
                    if (File.Exists(FileName))
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            int i = line.IndexOf('=');
                            if (i > 0) prefs[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
                        }
                }
                return prefs;
            }
        }

        public static int GetInt(string key)
        {
            return Prefs.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteAll() { Prefs.Clear(); }

        public static void Save()
        {
            File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum KeyCode { Escape, Space, A, D, W, LeftArrow, RightArrow, UpArrow }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>host/ sets the keys down and the touches for each frame.</summary>
    public static class Input
    {
        public static readonly List<KeyCode> keys = new List<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        /// <summary>A key or a touch, as on a phone.</summary>
        public static bool anyKey { get { return keys.Count > 0 || touches.Count > 0; } }

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Time
    {
        /// <summary>Every frame is one fixed step.</summary>
        public static float deltaTime { get { return 0.02f; } }
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public class Display
    {
        public static Display main = new Display();
        public int renderingWidth = Screen.width;
        public int renderingHeight = Screen.height;

        public void SetRenderingResolution(int width, int height)
        {
            renderingWidth = width;
            renderingHeight = height;
        }
    }
}

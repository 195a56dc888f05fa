// Stand-in for the Unity engine (not Unity's code): the engine's statics, which the host sets and reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Seconds of the frame; the host sets it before each Update.</summary>
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Input
    {
        /// <summary>The keys pressed in this frame; the host fills it before an Update and clears it after.</summary>
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return KeysDown.Contains(key);
        }
    }

    public static class Application
    {
        /// <summary>The folder for saved data; it exists, as in Unity.</summary>
        public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "LaunchpadMA")).FullName;

        /// <summary>The scene a script last asked for, null when none; the host loads it.</summary>
        public static string RequestedLevel;

        /// <summary>Whether a script called Quit.</summary>
        public static bool QuitCalled;

        public static void LoadLevel(string name)
        {
            RequestedLevel = name;
        }

        public static void Quit()
        {
            QuitCalled = true;
        }
    }

    /// <summary>A real HTTP GET in the background.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<string> request;

        public WWW(string url)
        {
            request = Task.Run(async () =>
            {
                try
                {
                    return await client.GetStringAsync(url);
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            });
        }

        public bool isDone
        {
            get { return request.IsCompleted; }
        }

        public string text
        {
            get { return isDone ? request.Result : string.Empty; }
        }
    }
}

// Stand-in for the Unity engine's Application, Screen, Input, Time and Debug: not the engine, only what the game's scripts call.
// The start sets the platform, the identifier and the screen's size.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor,
        Android,
        IPhonePlayer,
        LinuxPlayer
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string identifier = string.Empty;

        /// <summary>Set by Quit; the start ends when it reads it.</summary>
        public static bool quitRequested;

        public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }

        public static void Quit() { quitRequested = true; }
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
    }

    public static class Input
    {
        internal static readonly List<KeyCode> pressed = new List<KeyCode>();
        internal static readonly List<KeyCode> down = new List<KeyCode>();

        /// <summary>True during the frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[log] " + message); }
    }
}

// Stand-in for the Unity engine's PlayerPrefs: not the engine, only what the game's scripts call.
// The values live in the JSON file that UNITY_PLAYERPREFS names (default playerprefs.json in the working folder),
// read at first use and written by Save.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string Path
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
                return string.IsNullOrEmpty(path) ? "playerprefs.json" : path;
            }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(Path)
                        ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(Path))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int value) ? value : defaultValue; }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static void DeleteAll() { Values.Clear(); }

        public static void Save() { File.WriteAllText(Path, JsonSerializer.Serialize(Values)); }
    }
}

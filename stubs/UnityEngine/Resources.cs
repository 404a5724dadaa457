// Stand-in for the Unity engine's TextAsset, Resources and JsonUtility: not the engine, only what the game's scripts call.
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/path.json beside the program; null when there is none.</summary>
        public static T Load<T>(string path) where T : TextAsset, new()
        {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            return new T { name = Path.GetFileName(path), text = File.ReadAllText(file) };
        }
    }

    /// <summary>Public fields, enums as numbers, as Unity's JsonUtility reads them.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }
}

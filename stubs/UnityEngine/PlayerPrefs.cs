// Stand-in for the Unity engine: PlayerPrefs with Unity's defaults, kept in one JSON file under
// Application.persistentDataPath (ints as whole numbers, floats with a point, strings quoted), written
// on Save() and on quit. That file is the player's save.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        public static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var p in JObject.Parse(File.ReadAllText(FilePath)).Properties())
                    {
                        if (p.Value.Type == JTokenType.Integer) values[p.Name] = (int)p.Value;
                        else if (p.Value.Type == JTokenType.Float) values[p.Name] = (float)p.Value;
                        else values[p.Name] = (string)p.Value;
                    }
                return values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            if (values == null) return;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(values, Formatting.Indented));
        }

        /// <summary>Forgets what is in memory; the next read loads the file again, as a new start does.</summary>
        internal static void Reload() { values = null; }
    }
}

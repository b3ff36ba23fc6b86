// Stand-in for the engine's PlayerPrefs (a JSON file under persistentDataPath), Resources.Load (the Resources/ folder next to the program) and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// PlayerPrefs keeps all keys in one JSON file and rewrites that file on every Set and on
    /// DeleteAll, while Unity keeps changes in memory until Save or quit. Resources.Load reads
    /// loose files beside the program and gives a Texture2D for .png/.jpg and a TextAsset for
    /// anything else.
    /// </summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static string File => Path.Combine(Host.DataPath, "playerprefs.json");
        static Store S { get { if (store == null) Load(); return store; } }

        internal static void Load() =>
            store = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Store>(System.IO.File.ReadAllText(File)) : new Store();

        public static void Save()
        {
            Directory.CreateDirectory(Host.DataPath);
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(S));
        }

        static void Set<T>(Dictionary<string, T> d, string key, T value)
        {
            DeleteKey(key);
            d[key] = value;
            Save();
        }

        public static void SetInt(string key, int value) => Set(S.Ints, key, value);
        public static void SetFloat(string key, float value) => Set(S.Floats, key, value);
        public static void SetString(string key, string value) => Set(S.Strings, key, value);
        public static int GetInt(string key, int defaultValue = 0) => S.Ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => S.Floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => S.Strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => S.Ints.ContainsKey(key) || S.Floats.ContainsKey(key) || S.Strings.ContainsKey(key);
        public static void DeleteKey(string key) { S.Ints.Remove(key); S.Floats.Remove(key); S.Strings.Remove(key); }
        public static void DeleteAll() { store = new Store(); Save(); }
    }

    public static class Resources
    {
        // Path without extension: .png/.jpg give a Texture2D, any other file a TextAsset.
        public static Object Load(string path)
        {
            var full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            var file = Directory.GetFiles(dir).FirstOrDefault(f => !f.EndsWith(".meta") &&
                string.Equals(Path.GetFileNameWithoutExtension(f), Path.GetFileName(full), StringComparison.OrdinalIgnoreCase));
            if (file == null) return null;
            var ext = Path.GetExtension(file).ToLowerInvariant();
            Object o;
            if (ext == ".png" || ext == ".jpg")
            {
                var t = new Texture2D(2, 2);
                t.LoadImage(System.IO.File.ReadAllBytes(file));
                o = t;
            }
            else o = new TextAsset(System.IO.File.ReadAllText(file));
            o.name = Path.GetFileNameWithoutExtension(file);
            return o;
        }
        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public static class Debug
    {
        /// <summary>
        /// Log and LogWarning print nothing while Host.Quiet is set; LogError always writes to
        /// standard error.
        /// </summary>
        public static void Log(object message) { if (!Host.Quiet) Console.WriteLine(message); }
        public static void LogWarning(object message) { if (!Host.Quiet) Console.WriteLine(message); }
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }
}

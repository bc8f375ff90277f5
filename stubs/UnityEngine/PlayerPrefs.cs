// Stand-in for the Unity engine: UnityEngine.PlayerPrefs (only what the game calls).
// The values are kept in <Application.persistentDataPath>/PlayerPrefs.json, written at each change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store store;
        private static string storePath;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        // The store of the current persistent data folder (a test may point it elsewhere).
        private static Store Current
        {
            get
            {
                string path = FilePath;
                if (store == null || path != storePath)
                {
                    storePath = path;
                    store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
                }
                return store;
            }
        }

        public static bool HasKey(string key) =>
            Current.Ints.ContainsKey(key) || Current.Floats.ContainsKey(key) || Current.Strings.ContainsKey(key);

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => Current.Ints.TryGetValue(key, out int v) ? v : defaultValue;

        public static float GetFloat(string key) => Current.Floats.TryGetValue(key, out float v) ? v : 0f;

        public static string GetString(string key) => Current.Strings.TryGetValue(key, out string v) ? v : "";

        public static void SetInt(string key, int value) => Set(key, s => s.Ints[key] = value);

        public static void SetFloat(string key, float value) => Set(key, s => s.Floats[key] = value);

        public static void SetString(string key, string value) => Set(key, s => s.Strings[key] = value);

        internal static void Save()
        {
            if (store != null)
                File.WriteAllText(storePath, JsonSerializer.Serialize(store));
        }

        private static void Set(string key, System.Action<Store> set)
        {
            var s = Current;
            s.Ints.Remove(key);
            s.Floats.Remove(key);
            s.Strings.Remove(key);
            set(s);
            // The file is rewritten on every Set, while Unity keeps changes in memory until
            // PlayerPrefs.Save is called or the application quits.
            Save();
        }
    }
}

// Stand-in for the Unity engine: PlayerPrefs, kept in a JSON file whose path is a setting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            WriteIndented = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals
        };

        private static string filePath;
        private static Store store;

        static PlayerPrefs()
        {
            EngineHost.Resetting += () => store = null;
        }

        public static string FilePath
        {
            get
            {
                if (filePath != null) return filePath;
                string env = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
                return string.IsNullOrEmpty(env) ? "playerprefs.json" : env;
            }
            set { filePath = value; store = null; }
        }

        private static Store Data
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath), Options) ?? new Store()
                        : new Store();
                return store;
            }
        }

        private static void Write()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data, Options));
        }

        private static void Remove(string key)
        {
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
        }

        /// <summary>
        /// Each set or delete writes the whole file at once, while Unity keeps changes in memory
        /// until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; Write(); }
        public static void SetFloat(string key, float value) { Remove(key); Data.floats[key] = value; Write(); }
        public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; Write(); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return Data.ints.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            float v;
            return Data.floats.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Data.strings.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);
        }

        public static void DeleteKey(string key) { Remove(key); Write(); }

        public static void DeleteAll()
        {
            store = new Store();
            Write();
        }

        public static void Save() { Write(); }
    }
}

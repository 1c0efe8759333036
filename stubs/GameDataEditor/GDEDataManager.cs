// Stand-in for Game Data Editor's runtime (third-party, not served): it reads the game's JSON data
// file, one object of records each an object of fields, and keeps saved values in memory, as Unity
// keeps PlayerPrefs.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;

        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);

        public abstract void LoadFromSavedData(string dataKey);
    }

    public static class GDEDataManager
    {
        private static Dictionary<string, Dictionary<string, object>> records = new Dictionary<string, Dictionary<string, object>>();
        private static readonly Dictionary<string, string> saved = new Dictionary<string, string>();

        public static void Init(string path)
        {
            using JsonDocument data = JsonDocument.Parse(File.ReadAllText(path));
            records = data.RootElement.EnumerateObject().ToDictionary(record => record.Name,
                record => record.Value.EnumerateObject().ToDictionary(field => field.Name, field => (object)field.Value.ToString()));
        }

        public static bool Get(string key, out Dictionary<string, object> dict)
        {
            return records.TryGetValue(key, out dict);
        }

        public static string GetString(string savedKey, string fallback)
        {
            return saved.TryGetValue(savedKey, out string value) ? value : fallback;
        }

        public static void SetString(string savedKey, string value)
        {
            saved[savedKey] = value;
        }

        public static void ResetToDefault(string key, string field)
        {
            saved.Remove(key + "_" + field);
        }
    }

    public static class DictionaryExtensions
    {
        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
        {
            value = dict.TryGetValue(key, out object found) ? found as string : null;
            return value != null;
        }
    }
}

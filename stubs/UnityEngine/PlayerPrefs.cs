// Stand-in for UnityEngine.PlayerPrefs: an in-memory store that the host loads from and saves to a text file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // File format, one key a line: "i" or "s", tab, key, tab, value; backslash, tab and line breaks escaped.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal static string path;

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value ?? "";
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void Save()
        {
            // Unlike Unity, which writes the prefs to disk, Save does nothing here until LoadFile
            // has named a file.
            if (path != null)
                SaveFile(path);
        }

        // Host member: replaces the store with the file's keys (a missing file is empty); Save() writes back there.
        public static void LoadFile(string file)
        {
            values.Clear();
            path = file;
            if (!File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                    continue;
                string value = Unescape(parts[2]);
                values[Unescape(parts[1])] = parts[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture) : value;
            }
        }

        public static void SaveFile(string file)
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
                lines.Add((pair.Value is int ? "i\t" : "s\t") + Escape(pair.Key) + "\t"
                    + Escape(Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
            File.WriteAllLines(file, lines);
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length)
                {
                    sb.Append(s[i]);
                    continue;
                }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }
}

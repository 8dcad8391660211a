// Stand-in for Anti-Cheat Toolkit (the anti-cheat asset): ObscuredInt as a plain int and ObscuredPrefs as a small prefs file (raldara-prefs.txt in the working directory), written from the game's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// An int in disguise; here nothing is hidden, it simply behaves as an int.
    public struct ObscuredInt : IEquatable<ObscuredInt>, IComparable<ObscuredInt>
    {
        readonly int value;

        ObscuredInt(int v) { value = v; }

        public static implicit operator ObscuredInt(int v) { return new ObscuredInt(v); }
        public static implicit operator int(ObscuredInt o) { return o.value; }

        public static ObscuredInt operator ++(ObscuredInt o) { return new ObscuredInt(o.value + 1); }
        public static ObscuredInt operator --(ObscuredInt o) { return new ObscuredInt(o.value - 1); }
        public static ObscuredInt operator -(ObscuredInt o) { return new ObscuredInt(-o.value); }
        public static ObscuredInt operator +(ObscuredInt a, ObscuredInt b) { return new ObscuredInt(a.value + b.value); }
        public static ObscuredInt operator -(ObscuredInt a, ObscuredInt b) { return new ObscuredInt(a.value - b.value); }
        public static ObscuredInt operator *(ObscuredInt a, ObscuredInt b) { return new ObscuredInt(a.value * b.value); }
        public static ObscuredInt operator /(ObscuredInt a, ObscuredInt b) { return new ObscuredInt(a.value / b.value); }
        public static ObscuredInt operator %(ObscuredInt a, ObscuredInt b) { return new ObscuredInt(a.value % b.value); }
        public static bool operator ==(ObscuredInt a, ObscuredInt b) { return a.value == b.value; }
        public static bool operator !=(ObscuredInt a, ObscuredInt b) { return a.value != b.value; }
        public static bool operator <(ObscuredInt a, ObscuredInt b) { return a.value < b.value; }
        public static bool operator >(ObscuredInt a, ObscuredInt b) { return a.value > b.value; }
        public static bool operator <=(ObscuredInt a, ObscuredInt b) { return a.value <= b.value; }
        public static bool operator >=(ObscuredInt a, ObscuredInt b) { return a.value >= b.value; }

        public bool Equals(ObscuredInt other) { return value == other.value; }
        public override bool Equals(object obj) { return obj is ObscuredInt o && value == o.value; }
        public override int GetHashCode() { return value.GetHashCode(); }
        public int CompareTo(ObscuredInt other) { return value.CompareTo(other.value); }
        public override string ToString() { return value.ToString(); }
        public string ToString(string format) { return value.ToString(format); }
    }

    /// Saved preferences: kept in memory, loaded from raldara-prefs.txt (working directory) on first use and
    /// written there by Save. Line format: escaped key, TAB, type tag (i, b, s), TAB, escaped value.
    public static class ObscuredPrefs
    {
        const string FileName = "raldara-prefs.txt";
        static Dictionary<string, KeyValuePair<char, string>> values;

        static string FilePath { get { return Path.Combine(Directory.GetCurrentDirectory(), FileName); } }

        static Dictionary<string, KeyValuePair<char, string>> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, KeyValuePair<char, string>>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length != 3 || parts[1].Length != 1) continue;
                            values[Unescape(parts[0])] = new KeyValuePair<char, string>(parts[1][0], Unescape(parts[2]));
                        }
                    }
                }
                return values;
            }
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Values set here stay in memory until Save writes the file. The real ObscuredPrefs stores
        /// through Unity's PlayerPrefs, which Unity writes to disk on application quit; this stub
        /// never does that.
        /// </summary>
        static void Set(string key, char tag, string value) { Values[key] = new KeyValuePair<char, string>(tag, value ?? string.Empty); }

        static bool TryGet(string key, char tag, out string value)
        {
            KeyValuePair<char, string> entry;
            if (Values.TryGetValue(key, out entry) && entry.Key == tag) { value = entry.Value; return true; }
            value = null;
            return false;
        }

        /// <summary>
        /// This stub keeps only int, bool and string values; the real ObscuredPrefs also has
        /// setters for other types such as float.
        /// </summary>
        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string s;
            int v;
            return TryGet(key, 'i', out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static void SetBool(string key, bool value) { Set(key, 'b', value ? "1" : "0"); }

        public static bool GetBool(string key, bool defaultValue = false)
        {
            string s;
            return TryGet(key, 'b', out s) ? s == "1" : defaultValue;
        }

        public static void SetString(string key, string value) { Set(key, 's', value); }

        public static string GetString(string key, string defaultValue = "")
        {
            string s;
            return TryGet(key, 's', out s) ? s : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key) { Values.Remove(key); }

        /// Writes every value to the prefs file.
        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var pair in Values)
                sb.Append(Escape(pair.Key)).Append('\t').Append(pair.Value.Key).Append('\t').Append(Escape(pair.Value.Value)).Append('\n');
            File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
        }

        /// Forgets every value and deletes the prefs file.
        public static void DeleteAll()
        {
            values = new Dictionary<string, KeyValuePair<char, string>>();
            if (File.Exists(FilePath)) File.Delete(FilePath);
        }
    }
}

// Stand-in for the engine's PlayerPrefs (string, int and float keys kept in a plain file so a
// later run sees an earlier run's save) and Resources (prefabs that the host registered, text
// files under the game's Resources folder as TextAsset, blank placeholders for art and sound,
// which are not shipped).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string path = "playerprefs.txt";
        // Each value keeps its kind: 's', 'i' or 'f'.
        static Dictionary<string, (char kind, string value)> data;

        /// <summary>The file the keys are kept in; setting it reloads from that file (a missing
        /// file is an empty store).</summary>
        public static string Path { get => path; set { path = value; data = null; } }

        static Dictionary<string, (char, string)> Data
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, (char, string)>();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] f = line.Split('\t');
                        if (f.Length == 3 && f[0].Length == 1) data[Unescape(f[1])] = (f[0][0], Unescape(f[2]));
                    }
                return data;
            }
        }

        static string Get(string key, char kind) => Data.TryGetValue(key, out var v) && v.Item1 == kind ? v.Item2 : null;
        // An absent key (or one kept as another kind) gives "" or 0.
        public static string GetString(string key) => Get(key, 's') ?? "";
        public static int GetInt(string key) { string s = Get(key, 'i'); return s != null ? int.Parse(s, CultureInfo.InvariantCulture) : 0; }
        public static float GetFloat(string key) { string s = Get(key, 'f'); return s != null ? float.Parse(s, CultureInfo.InvariantCulture) : 0f; }
        public static void SetString(string key, string value) => Data[key] = ('s', value ?? "");
        public static void SetInt(string key, int value) => Data[key] = ('i', value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Data[key] = ('f', value.ToString("R", CultureInfo.InvariantCulture));
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) => Data.Remove(key);

        /// <summary>Writes every key to Path, a line each: kind, key, value (tab separated).</summary>
        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Data) sb.Append(kv.Value.Item1).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.Item2)).Append('\n');
            string dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(path, sb.ToString());
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }

    public class TextAsset : Object
    {
        internal TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();
        static readonly string[] textExtensions = { ".txt", ".csv", ".json", ".xml", ".bytes", ".html", ".htm", ".yaml", ".tsv" };
        static readonly string[] artFolders = { "Images/", "Textures/", "Sprites/", "GUI/", "Icons/" };
        static readonly string[] soundFolders = { "Sounds/", "Audio/", "Music/", "Sfx/", "SFX/" };

        /// <summary>Keeps prefab for Resources.Load(path) and takes it (and its children) out of
        /// the scene. Build prefabs inside a level builder, or with the other overload, so that
        /// their scripts get no Awake.</summary>
        public static void Register(string path, GameObject prefab)
        {
            prefabs[path] = prefab;
            Host.TakeOutOfScene(prefab);
        }

        internal static void ClearRegistry() { prefabs.Clear(); placeholders.Clear(); }

        public static Object Load(string path) => Load(path, null);
        public static Object Load(string path, Type type)
        {
            bool any = type == null || type == typeof(Object);
            if (prefabs.TryGetValue(path, out GameObject prefab) && (any || type.IsInstanceOfType(prefab))) return prefab;

            string file = FindFile(path);
            string ext = file != null ? System.IO.Path.GetExtension(file).ToLowerInvariant() : null;
            if (file != null && Array.IndexOf(textExtensions, ext) >= 0 && (any || type == typeof(TextAsset)))
                return new TextAsset(File.ReadAllText(file)) { name = System.IO.Path.GetFileNameWithoutExtension(file) };

            bool art = type != null ? typeof(Texture).IsAssignableFrom(type) : StartsWithAny(path, artFolders) || ext == ".png" || ext == ".jpg";
            bool sound = type != null ? type == typeof(AudioClip) : StartsWithAny(path, soundFolders) || ext == ".wav" || ext == ".ogg" || ext == ".mp3";
            if (!art && !sound) return null;
            string key = (art ? "t:" : "a:") + path;
            if (!placeholders.TryGetValue(key, out Object asset))
            {
                string assetName = path.Substring(path.LastIndexOf('/') + 1);
                asset = art ? new Texture2D { name = assetName } : (Object)new AudioClip { name = assetName };
                placeholders[key] = asset;
            }
            return asset;
        }

        static bool StartsWithAny(string path, string[] prefixes)
        {
            foreach (string p in prefixes) if (path.StartsWith(p, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        // The first file (by name) whose name without extension matches the path's last part.
        static string FindFile(string path)
        {
            string full = System.IO.Path.Combine(Host.ResourcesRoot, path.Replace('/', System.IO.Path.DirectorySeparatorChar));
            string dir = System.IO.Path.GetDirectoryName(full), stem = System.IO.Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            var matches = new List<string>();
            foreach (string f in Directory.GetFiles(dir))
                if (System.IO.Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".meta")) matches.Add(f);
            matches.Sort(StringComparer.Ordinal);
            foreach (string f in matches) if (Array.IndexOf(textExtensions, System.IO.Path.GetExtension(f).ToLowerInvariant()) >= 0) return f;
            return matches.Count > 0 ? matches[0] : null;
        }
    }
}

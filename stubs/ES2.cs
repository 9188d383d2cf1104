// Stands in for the Easy Save 2 plug-in (ES2): keys and typed values kept in es2.txt under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// One line a key: key, tab, the value's invariant-culture text (DateTime in "o" format).
/// The file is read again whenever it changed, so a new run, or a new persistentDataPath, sees what is there now.
/// </summary>
public static class ES2
{
    public static void Save<T>(T value, string key)
    {
        Dictionary<string, string> store = Read();
        store[key] = Escape(ToText(value));
        Write(store);
    }

    /// <summary>Throws when the key was never saved, as the plug-in does; the scripts check Exists first.</summary>
    public static T Load<T>(string key)
    {
        if (!Read().TryGetValue(key, out string saved))
            throw new KeyNotFoundException("ES2: no saved value for key \"" + key + "\" in " + FilePath);
        string text = Unescape(saved);
        Type type = typeof(T);
        if (type.IsEnum)
            return (T)Enum.Parse(type, text);
        if (type == typeof(DateTime))
            return (T)(object)DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    public static bool Exists(string key)
    {
        return Read().ContainsKey(key);
    }

    public static void Delete(string key)
    {
        Dictionary<string, string> store = Read();
        if (store.Remove(key))
            Write(store);
    }

    static string FilePath
    {
        get { return Path.Combine(UnityEngine.Application.persistentDataPath, "es2.txt"); }
    }

    static string ToText<T>(T value)
    {
        if (value is DateTime time)
            return time.ToString("o", CultureInfo.InvariantCulture);
        return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
    }

    static string cachedPath;
    static DateTime cachedTime;
    static Dictionary<string, string> cached;

    // Kept while the file is unchanged, so a frame's many loads do not each read the file.
    static Dictionary<string, string> Read()
    {
        DateTime time = File.Exists(FilePath) ? File.GetLastWriteTimeUtc(FilePath) : DateTime.MinValue;
        if (cached != null && cachedPath == FilePath && cachedTime == time)
            return cached;
        Dictionary<string, string> store = new Dictionary<string, string>();
        cached = store;
        cachedPath = FilePath;
        cachedTime = time;
        if (!File.Exists(FilePath))
            return store;
        foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
        {
            string[] parts = line.Split('\t');
            if (parts.Length == 2)
                store[parts[0]] = parts[1];
        }
        return store;
    }

    static void Write(Dictionary<string, string> store)
    {
        Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, string> entry in store)
            lines.Add(entry.Key + "\t" + entry.Value);
        File.WriteAllLines(FilePath, lines, new UTF8Encoding(false));
        cached = store;
        cachedPath = FilePath;
        cachedTime = File.GetLastWriteTimeUtc(FilePath);
    }

    // A string value may hold a tab or a line break; the keys the scripts use never do.
    static string Escape(string text)
    {
        return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
    }

    static string Unescape(string text)
    {
        StringBuilder result = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\\' && i + 1 < text.Length)
            {
                char next = text[++i];
                c = next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next;
            }
            result.Append(c);
        }
        return result.ToString();
    }
}

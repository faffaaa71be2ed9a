// Working replacement for the Easy Save 2 asset: ES2.Save, Load and Exists keep each tag's value
// of a path such as "savefile.sv?tag=money" as a line "tag=value" in that file, in the current
// directory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public static class ES2
{
    public static bool Exists(string path)
    {
        return read(path, out string tag).ContainsKey(tag);
    }

    public static void Save<T>(T value, string path)
    {
        Dictionary<string, string> tags = read(path, out string tag);
        tags[tag] = Convert.ToString(value, CultureInfo.InvariantCulture);
        File.WriteAllLines(file(path), tags.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static T Load<T>(string path)
    {
        Dictionary<string, string> tags = read(path, out string tag);
        if (!tags.TryGetValue(tag, out string value))
        {
            throw new IOException("ES2: no tag " + tag + " in " + file(path));
        }
        return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
    }

    static string file(string path)
    {
        return path.Split('?')[0];
    }

    static Dictionary<string, string> read(string path, out string tag)
    {
        tag = path.Contains("?tag=") ? path.Substring(path.IndexOf("?tag=") + 5) : "";
        if (!File.Exists(file(path)))
        {
            return new Dictionary<string, string>();
        }
        return File.ReadAllLines(file(path)).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
    }
}

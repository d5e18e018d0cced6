using System.IO;
using LitJson;

public static class MiscUtils
{
    /// <summary>Writes text to path, making its folder.</summary>
    public static void CreateTextFile(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }

    /// <summary>The value under key as a string, or null when absent.</summary>
    public static string TryGetString(this JsonData data, string key)
    {
        return data.IsObject && data.ContainsKey(key) ? data[key].ToString() : null;
    }
}

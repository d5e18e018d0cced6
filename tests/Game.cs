/*
 * Runs the game for the tests through Player, in a fresh temporary data folder for each Start, and
 * captures console output for the tests to read. All state is static and shared, so the assembly
 * attribute below turns off parallel tests. Restart reruns Player on the same folder, which lets
 * tests check what was saved.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as example/ does, in a new data folder, and plays typed commands.
static class Game
{
    public static string Data;
    static readonly StringWriter output = new StringWriter();

    /// <summary>
    /// The last folder is deleted at process exit, since no later Start will remove it.
    /// </summary>
    static Game() { AppDomain.CurrentDomain.ProcessExit += (s, e) => Clean(); }

    public static void Start(int progress = 1)
    {
        Clean();
        Data = Directory.CreateTempSubdirectory("escape").FullName;
        // Progress above 1 is seeded as set.json so that level can be opened. At 1 no file is
        // written.
        if (progress > 1) File.WriteAllText(Path.Combine(Data, "set.json"), "{\"level\":\"" + progress + "\"}");
        Restart();
    }

    // A new run on the same saved data.
    public static void Restart(SystemLanguage language = SystemLanguage.English)
    {
        Console.SetOut(output);
        output.GetStringBuilder().Clear();
        Player.Start(Data, language);
    }

    static void Clean() { if (Data != null) Directory.Delete(Data, true); }

    /// <summary>
    /// All stops at the first command for which Player.Do returns false, and Play then returns
    /// false.
    /// </summary>
    public static bool Play(params string[] lines) { return lines.All(Player.Do); }

    public static void Open(int level) { Play("click startBtn", "click " + level, "click " + level); }

    // What the game printed since the last call.
    public static string Printed()
    {
        string s = output.ToString();
        output.GetStringBuilder().Clear();
        return s;
    }

    public static GameObject Active(string name) { return Player.Find(name); }

    public static T Get<T>(string name) { return Active(name).GetComponent<T>(); }

    public static LevelFrame Level { get { return FrameManager.Instance.CurrentFrame; } }

    public static string Saved(string file) { return File.ReadAllText(Path.Combine(Data, file)); }
}

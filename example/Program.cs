// Starts the game and plays it from typed lines. Settings: --data FOLDER (saved data, default
// ./save) and --language NAME (the device language, default English).
using System;
using UnityEngine;

string data = "save";
var language = SystemLanguage.English;
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--data") data = args[i + 1];
    if (args[i] == "--language") language = Enum.Parse<SystemLanguage>(args[i + 1]);
}
Player.Start(System.IO.Path.GetFullPath(data), language);
Console.WriteLine(Player.Commands);
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        if (!Player.Do(line)) break;
    }
    catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
    {
        Console.WriteLine(e.Message);
    }
}

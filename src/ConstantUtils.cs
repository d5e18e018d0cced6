using UnityEngine;

/// <summary>Where the saved settings live, under the device's data folder.</summary>
public static class ConstantUtils
{
    public static string setConfigPath
    {
        get { return Application.persistentDataPath + "/set.json"; }
    }

    public static string levelConfigPath
    {
        get { return Application.persistentDataPath + "/level.json"; }
    }

    public static string audioConfigPath
    {
        get { return Application.persistentDataPath + "/audio.json"; }
    }
}

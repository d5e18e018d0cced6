using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Texts by key in the device's language, from Resources/Localization/<language>; a language with
/// no texts gets the English ones.
/// </summary>
public static class LTLocalization
{
    static SystemLanguage language;
    static JsonData texts;

    public static string GetText(string key)
    {
        if (texts == null || language != Application.systemLanguage)
        {
            language = Application.systemLanguage;
            TextAsset asset = Resources.Load<TextAsset>("Localization/" + language);
            if (asset == null)
            {
                asset = Resources.Load<TextAsset>("Localization/English");
            }
            texts = JsonMapper.ToObject(asset.text);
        }
        return texts.TryGetString(key);
    }
}

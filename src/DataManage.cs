/*
 * Stores player progress on disk as JSON: the highest reached level in one file, and per-level
 * unlock and hint flags in another that is seeded from the bundled Config/Level resource.
 * GetSelectLevel must run before SetSelectLevel, because it fills the selects list that
 * SetSelectLevel edits and writes back whole. Hint entries are read fresh from Config/Tip on each
 * GetLevels call.
 */
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;
using System.Text;

public class DataManage : Singleton<DataManage>
{
    List<SelectLevel> selects = new List<SelectLevel>();
    public void SetCurLevel(int level)
    {
        // Only ever raises the stored level: with 5 saved, SetCurLevel(3) returns early and
        // SetCurLevel(6) writes {"level":"6"}.
        var curLevel = GetCurLevel();
        if (curLevel > level)
            return;
        StringBuilder sb = new StringBuilder("{");
        sb.Append("\"level\":\"" + level + "\"}");
        MiscUtils.CreateTextFile(ConstantUtils.setConfigPath, sb.ToString());
    }
    public int GetCurLevel()
    {
        // Defaults to 1 when no progress file exists yet.
        var level = 1;
        if (File.Exists(ConstantUtils.setConfigPath))
        {
            JsonData json = JsonMapper.ToObject(File.ReadAllText(ConstantUtils.setConfigPath));
            if (json != null)
            {
                level = int.Parse(json.TryGetString("level"));
            }
        }
        return level;
    }

    public void SetSelectLevel(SelectLevel select)
    {
        // Edits the cached entry in place and rewrites the whole list, so the id must already be
        // in selects.
        var savedLevel = selects.Find(p => p.id == select.id);
        savedLevel.unLock = select.unLock;
        savedLevel.hint = select.hint;
        MiscUtils.CreateTextFile(ConstantUtils.levelConfigPath, JsonMapper.ToJson(selects));
        if (MenuFrame.Instance != null)
        {
            MenuFrame.Instance.SetTiShiImage(savedLevel.id);
        }
    }

    public List<SelectLevel> GetSelectLevel()
    {
        var path = ConstantUtils.levelConfigPath;
        // On first run the bundled text is copied to the writable path; afterwards the saved file
        // is read instead of the bundled one.
        string infoText = Resources.Load<TextAsset>("Config/Level").text;
        if (!File.Exists(path))
        {
            MiscUtils.CreateTextFile(path, infoText);
            selects = JsonMapper.ToObject<List<SelectLevel>>(infoText);
            return selects;
        }
        else
        {
            string jsonText = File.ReadAllText(path);
            selects = JsonMapper.ToObject<List<SelectLevel>>(jsonText);
            return selects;
        }
    }

    public List<LevelHint> GetLevels()
    {
        string infoText = Resources.Load<TextAsset>("Config/Tip").text;
        return JsonMapper.ToObject<List<LevelHint>>(infoText);
    }
}

public class LevelHint
{
    public int Id;
    public int Level;
    public string TipImg;
    public bool UnLock;
}

public class SelectLevel
{
    public int id;
    public bool unLock;
    public bool hint;
    public override string ToString()
    {
        return string.Format("Id: {0}, unLock: {1}, hint: {2}", id, unLock, hint);
    }
}

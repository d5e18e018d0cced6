/*
 * Holds fixed per-level data: constant values for several levels, plus two lists that Init fills.
 * dianjiData returns the level_3 list only while the current frame is level 3. Init must run
 * before either list is read, because both stay null until then.
 */
using System.Collections.Generic;

public class KeyData : Singleton<KeyData>
{
    public const int level_2 = 2713;
    public List<int> level_3;

    public const string level_4 = "3111161317";
    public const string level_5 = "1053";
    public const string level_6 = "21122212";
    public const int level_7 = 3793;
    public const int level_9 = 5487;
    public const int level_10 = 7412;
    public const int level_11 = 9542;
    public const string level_12 = "325041";
    public const int level_14 = 261435;
    public const string level_15 = "264513";
    public const int level_16 = 3527;
    public const string level_17 = "36145";
    public const string level_20 = "6435";
    public const string level_24 = "4835";
    public const string level_26 = "4936";
    public const string level_27 = "392578";
    public const string level_28 = "23213";
    public const string level_29 = "356";
    public const string level_30 = "1211221";

    public const string jiao = "w8-m2-k2";
    public const string bian = "w8-m2-k1";
    public const string kong = "touming";

    public const string yellow = "w23-m3-an1";
    public const string red = "w23-m3-an2";
    public const string blue = "w23-m3-an3";
    public const string green = "w23-m3-an4";
    public List<HuaDongData> huaDongDatas;

    /// <summary>
    /// Returns null for every level other than 3. It also returns null on level 3 if Init has not
    /// run, so callers must check for null.
    /// </summary>
    public List<int> dianjiData
    {
        get
        {
            if (FrameManager.Instance.CurrentFrame.FrameLevel == 3)
            {
                return level_3;
            }
            else
            {
                return null;
            }
        }
    }
    /// <summary>
    /// Each call replaces both lists with new ones, so calling it twice adds no duplicate entries.
    /// </summary>
    public void Init()
    {
        // Fifteen entries, each 0 or 1, kept in this order.
        level_3 = new List<int>();
        level_3.Add(0);
        level_3.Add(1);
        level_3.Add(0);
        level_3.Add(0);
        level_3.Add(0);
        level_3.Add(1);
        level_3.Add(1);
        level_3.Add(1);
        level_3.Add(1);
        level_3.Add(1);
        level_3.Add(0);
        level_3.Add(1);
        level_3.Add(0);
        level_3.Add(0);
        level_3.Add(0);
        // Nine entries, each pairing one of the name constants above with a value of 0, 90, -90 or
        // 180.
        huaDongDatas = new List<HuaDongData>();
        huaDongDatas.Add(new HuaDongData(bian,0));
        huaDongDatas.Add(new HuaDongData(bian, 90));
        huaDongDatas.Add(new HuaDongData(jiao, 90));
        huaDongDatas.Add(new HuaDongData(kong, 0));
        huaDongDatas.Add(new HuaDongData(jiao, 180));
        huaDongDatas.Add(new HuaDongData(jiao,0));
        huaDongDatas.Add(new HuaDongData(jiao, -90));
        huaDongDatas.Add(new HuaDongData(bian, 0));
        huaDongDatas.Add(new HuaDongData(bian, 90));
    }
}

/// <summary>
/// Pairs a name string in tuName with a float in vec. Both fields are public, and here they are set
/// only through the constructor.
/// </summary>
public class HuaDongData
{
    public string tuName;
    public float vec;
    public HuaDongData(string name,float vec)
    {
        tuName = name;
        this.vec = vec;
    }
}

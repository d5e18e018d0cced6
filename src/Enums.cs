/// <summary>
/// Keypad keys. One..Nine equal 1..9, so NumKeyManagr can append (int)keyType and give grid child
/// i the type i+1.
/// </summary>
public enum KeyType
{
    None = 0,
    One = 1,
    Two,
    Three,
    Four,
    Five,
    Six,
    Seven,
    Eight,
    Nine,
    Zero,
    Clear,
    Enter,
    E
}

/// <summary>What a keypad's Enter does with a right code.</summary>
public enum EnterType
{
    None,
    ShowNum,
    DoorOpen,
    ShowItem
}

/// <summary>The kinds of picture key TuKeyManager builds.</summary>
public enum TuType
{
    DianJi,
    ShuRu,
    YiDong,
    LeiJia
}

/// <summary>Slider pictures; each name is a sprite under level12/.</summary>
public enum TuYiDongType
{
    Yi,
    Er,
    San,
    Si,
    Wu,
    Liu
}

/// <summary>The slot a tile of the sliding lock belongs in.</summary>
public enum HuaDongVector
{
    ZuoShang,
    Shang,
    YouShang,
    Zuo,
    Kong,
    You,
    ZuoXia,
    Xia,
    Youxia
}

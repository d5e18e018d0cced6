/*
 * Box code puzzle. The number pad is loaded with level 5's code and shows four digits. Clicking
 * the door opens the second panel, and beiZiBtn opens the first.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 箱子密码：加减乘除
/// </summary>
public class LevelFrame_5 : LevelFrame
{
    public NumKeyManagr numManagr;
    public GameObject beiZiBtn;

    public override void Open()
    {
        base.Open();
        numManagr.Init(KeyData.level_5);
        numManagr.CanShow_Num = 4;
        //============

        UGUIEventListener.Get(doorGroup.gameObject).onClick += (go) =>
        {
            CurPanel = panels[1];
        };

        UGUIEventListener.Get(beiZiBtn).onClick = (go) =>
        {
            CurPanel = panels[0];
        };
    }
}

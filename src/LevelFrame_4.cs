/*
 * Level 4 stretch puzzle. It initializes its key manager, and clicking the door opens the first
 * panel.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 关卡4
/// 拉伸
/// </summary>
public class LevelFrame_4 : LevelFrame
{
    public TuKeyManager tuKeyManager;

    public override void Open()
    {
        base.Open();
        tuKeyManager.Init();
        //========

        UGUIEventListener.Get(doorGroup.gameObject).onClick += (go) =>
        {
            CurPanel = panels[0];
        };

    }

}

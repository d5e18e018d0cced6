/*
 * Drawing board code puzzle. The pad is loaded with level 9's code as a string and shows four
 * digits. OpenPanelBtn opens the first panel, and the door opens the second.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 画板数字密码
/// </summary>
public class LevelFrame_9 : LevelFrame
{
	//画板直接设置密码即可
	public GameObject OpenPanelBtn;
	//画面窗口
	public NumKeyManagr keyManager;


	public override void Open()
	{
		base.Open();
		keyManager.Init(KeyData.level_9 + "");
		keyManager.CanShow_Num = 4;
		//=========

		UGUIEventListener.Get(OpenPanelBtn).onClick = (go) =>
		{
			CurPanel = panels[0];
		};

		UGUIEventListener.Get(doorGroup.gameObject).onClick += (go) =>
		{
			CurPanel = panels[1];
		};
		
	}


}

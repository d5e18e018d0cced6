/*
 * World map number puzzle. The pad is loaded with level 7's code as a string and shows four
 * digits. Clicking the door opens the second panel, and openPanelBtn opens the first.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 世界地图数字
/// </summary>
public class LevelFrame_7 : LevelFrame
{
	public GameObject openPanelBtn;

	public NumKeyManagr keyManagr;

	public override void Open()
	{
		base.Open();
		keyManagr.Init(KeyData.level_7 + "");
		keyManagr.CanShow_Num = 4;


		//========

		UGUIEventListener.Get(doorGroup.gameObject).onClick += (go) =>
		{
			CurPanel = panels[1];
		};

		UGUIEventListener.Get(openPanelBtn).onClick = (go) =>
		{
			CurPanel = panels[0];
		};

	}


}

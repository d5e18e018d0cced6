/*
 * Level 6 bookcase order puzzle. The order manager checks picks against level 6's sequence and
 * calls OpenBox when it is complete. OpenBox reveals the key and goes back a panel. The key button
 * puts the key in the inventory, and using it on the door passes the level.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 关卡6
/// 书柜按顺序取
/// </summary>
public class LevelFrame_6 : LevelFrame
{
	//	箱子密码

	public CanvasGroup getKeyImage1;
	public GameObject getKeyImage2;
	public GameObject openPanelBtn;
	public GameObject keyBtn;
	public ShunXuManage xuManage;


	public override void Open()
	{
		base.Open();
		//=================================================

		xuManage.Init(KeyData.level_6, OpenBox);

		//====

		UGUIEventListener.Get(getKeyImage1.gameObject).onClick = (go) => 
		{
			CurPanel = panels[0];
			NeedBackPanel = null;
		};

		UGUIEventListener.Get(openPanelBtn).onClick = (go) =>
		{
			CurPanel = panels[1];
			// NeedBackPanel is set to panels[0] only when the second panel is opened; opening
			// panels[0] clears it.
			NeedBackPanel = panels[0];
		};

		UGUIEventListener.Get(keyBtn).onClick = (go) =>
		{
			MenuFrame.Instance.SetItemGoods(keyBtn, OpenDoor);
		};
	}


	public override void ResetFrame()
	{
		base.ResetFrame();

		xuManage.Sync();

		keyBtn.SetActive(false);

		// The first key image is hidden through alpha rather than deactivation, so it can still
		// receive the click that opens panels[0].
		getKeyImage1.alpha = 0;
		getKeyImage2.SetActive(false);
	}

	void OpenBox()
	{
		keyBtn.SetActive(true);

		getKeyImage1.alpha = 1;
		getKeyImage2.SetActive(true);
		
		BackPanel();
	}

	void OpenDoor(string goodsName, string check)
	{
		if (goodsName.Equals(keyBtn.name) && check.Equals(doorGroup.gameObject.name))
		{
			IsPass(true);
			return;
		}

		Debug.Log("错误数据：" + goodsName + check);
	}

}

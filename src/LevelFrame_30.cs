/*
 * Level 30 keyhole puzzle. Two drag controls feed digits into a running code check, and a full
 * match reveals both key images. The key button then goes to the inventory, and using it on the
 * door passes the level. ResetFrame runs at the end of Open to clear the entered digits, restore
 * the key button and hide the key images.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// 关卡30
/// 锁孔
/// </summary>
public class LevelFrame_30 : LevelFrame
{
	public GameObject openBtn1;
	public GameObject openBtn2;
	public GameObject getKeyImage1;
	public GameObject getKeyImage2;
	public TuKeyDrag barBtn1;
	public TuKeyDrag barBtn2;
	public GameObject keyBtn;
	public RectTransform grid;

	private Vector2 oldPos;
	/// <summary>
	/// Digits entered so far. It is cleared on reset and after a full match.
	/// </summary>
	private string pwd;
	private string keyMima;

	public override void Open()
	{
		base.Open();
		keyMima = KeyData.level_30;

		UGUIEventListener.Get(openBtn1).onClick = (go) =>
		{
			CurPanel = panels[0];
		};

		UGUIEventListener.Get(openBtn2).onClick = (go) =>
		{
			CurPanel = panels[1];
		};

		UGUIEventListener.Get(keyBtn).onClick = (go) =>
		{
			MenuFrame.Instance.SetItemGoods(keyBtn, OpenDoor);
		};

		barBtn1.Init(SetPwd);
		barBtn2.Init(SetPwd);
		ResetFrame();
	}

	void SetPwd(string num)
	{
		AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu1);
		pwd += num;
		// pwd is cleared as soon as its length reaches keyMima's length, so this Substring stays
		// in range.
		string prefix = keyMima.Substring(0, pwd.Length);
		if (pwd.Equals(prefix))
		{
			if (pwd.Length >= keyMima.Length)
			{
				OpenClocks();
				pwd = string.Empty;
			}
		}
		else
		{
			// On a mismatch only the newest digit is kept as a fresh start. For example, with a
			// code of 123, entering 1 then 5 leaves pwd as "5".
			pwd = pwd.Substring(pwd.Length - 1, 1);
		}
	}

	public override void ResetFrame()
	{
		base.ResetFrame();
		pwd = string.Empty;
		keyBtn.SetActive(true);
		getKeyImage1.SetActive(false);
		getKeyImage2.SetActive(false);
	}

	void OpenClocks()
	{
		getKeyImage1.SetActive(true);
		getKeyImage2.SetActive(true);
		AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.jiguan);
	}

	void OpenDoor(string goodsName, string check)
	{
		// The level passes only when the used goods is this key and the drop target is the door
		// group; anything else is just logged.
		if (goodsName.Equals(keyBtn.name) && check.Equals(doorGroup.gameObject.name))
		{
			IsPass(true);
			return;
		}

		Debug.Log("错误数据：" + goodsName + check);
	}
}

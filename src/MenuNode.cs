/*
 * Pause menu node. Init sets the localized hint button image and binds the slider to the music
 * volume. Open wires the reset, home, hint and store buttons: reset reopens the current frame by
 * name, and home returns to MainFrame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuNode : Node
{
	public GameObject resetBtn;
	public GameObject homeBtn;
	public GameObject dianzanBtn;
	public Image tishiBtn;
	public Slider slider;
	public List<GameObject> btnList;

	public override void Init()
	{
		base.Init();
		//字体
		tishiBtn.sprite = BundleManager.Instance.GetSprite("languages/" + MainController.Instance.tuLanguage + "_0");
		//滑动条
		slider.value = AudioManager.Instance.MusicValue;
		// Each slider move writes the music volume directly.
		slider.onValueChanged.AddListener(SetAudioValue);
	}

	public override void Open()
	{
		base.Open();

		UGUIEventListener.Get(resetBtn).onClick = (go) =>
		{
			FrameManager.Instance.OpenFrame(FrameManager.Instance.CurrentFrame.name);

		};

		UGUIEventListener.Get(homeBtn).onClick = (go) =>
		{
			FrameManager.Instance.OpenFrame<MainFrame>(false);

		};

		UGUIEventListener.Get(tishiBtn.gameObject).onClick = (go) =>
		{
			TiShiBtn();

		};

		UGUIEventListener.Get(dianzanBtn).onClick = (go) =>
		{
			MainController.Instance.DianZan();

		};
	}

	void TiShiBtn()
	{
		int level = FrameManager.Instance.CurrentFrame.FrameLevel;
		var selectLevel = Singleton<DataManage>.instance.GetSelectLevel();
		// This is the same choice as MenuFrame's hint button: the hint list if the level has
		// hints, TiShiNode otherwise.
		SelectLevel selectLevelData = selectLevel.Find(p => p.id == level);
		if (selectLevelData.hint)
		{
			NodeManager.OpenNode<HintNode>();
		}
		else
		{
			NodeManager.OpenNode<TiShiNode>();
		}
	}

	void SetAudioValue(float value)
	{
		AudioManager.Instance.MusicValue = value;
	}

	public override void Close(bool isOpenLast = true)
	{
		// It always passes false, whatever the caller asks.
		base.Close(false);
	}
}

/*
 * Help panel for levels without hints. Init sets localized images for four buttons and wires the
 * clicks: watching an ad goes to UnityAdsMgr, and the store button goes to MainController.DianZan.
 * Close ignores its argument and passes false.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TiShiNode : Node
{
	//购买  取消 回复 观看  
	public Image gouMaiBtn;
	public Image chuQuBtn;
	public Image huiFuBtn;
	public Image guanKanImage;
	public Image favoAppBtn;
	public List<GameObject> btnList;


	public override void Init()
	{
		base.Init();
		// Sprites languages/<code>_1 to _4 follow the language code chosen in
		// MainController.Start.
		gouMaiBtn.sprite = BundleManager.Instance.GetSprite("languages/" + MainController.Instance.tuLanguage + "_1");
		chuQuBtn.sprite = BundleManager.Instance.GetSprite("languages/" + MainController.Instance.tuLanguage + "_2");
		huiFuBtn.sprite = BundleManager.Instance.GetSprite("languages/" + MainController.Instance.tuLanguage + "_3");
		guanKanImage.sprite = BundleManager.Instance.GetSprite("languages/" + MainController.Instance.tuLanguage + "_4");
		//=============
		UGUIEventListener.Get(gouMaiBtn.gameObject).onClick = (go) =>
		{
		};

		UGUIEventListener.Get(chuQuBtn.gameObject).onClick = (go) =>
		{
		};

		UGUIEventListener.Get(huiFuBtn.gameObject).onClick = (go) =>
		{
		};

		UGUIEventListener.Get(guanKanImage.gameObject).onClick = (go) =>
		{
			Singleton<UnityAdsMgr>.Instance.OnClick();
		};

		UGUIEventListener.Get(favoAppBtn.gameObject).onClick = (go) =>
		{
			FavoApp();
		};
	}


	public override void Open()
	{
		base.Open();
	}

	void FavoApp()
	{
		//打开商店
		MainController.Instance.DianZan();
	}

	public override void Close(bool isOpenLast = true)
	{
		base.Close(false);
	}
}

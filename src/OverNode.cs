/*
 * Level-complete node. On open it hides its buttons, shows the box ad, hides the banner, and plays
 * an animation whose end reveals the reset, home and next buttons. Each button hides the box ad.
 * Next opens the frame for curLevel, so SetLevel must be called with the level to go to before
 * that button is used.
 */
using UnityEngine;

public class OverNode : Node
{
	public GameObject resetBtn;
	public GameObject homeBtn;
	public GameObject nextBtn;

	private int curLevel;
	public CommonAnimation anim;

	public override void Open()
	{
		base.Open();

		ShowBtn(false);

		UGUIEventListener.Get(resetBtn).onClick = (go) =>
		{
			FrameManager.Instance.OpenFrame(FrameManager.Instance.CurrentFrame.name);
            GoogleMobileAdsMgr.Instance.BoxView.Hide();

        };

        UGUIEventListener.Get(homeBtn).onClick = (go) =>
		{
			FrameManager.Instance.OpenFrame<MainFrame>(false);
            GoogleMobileAdsMgr.Instance.BoxView.Hide();

        };

        UGUIEventListener.Get(nextBtn).onClick = (go) =>
		{
			NextLevel();

		};

        GoogleMobileAdsMgr.Instance.BoxView.Show();
        GoogleMobileAdsMgr.Instance.BannerView.Hide();

        anim.sizeEndAction = () => 
		{
			ShowBtn(true);
		};

		anim.Play();
	}

	public void SetLevel(int level)
	{
		curLevel = level;
	}

	void ShowBtn(bool isShow)
	{
		resetBtn.SetActive(isShow);
		homeBtn.SetActive(isShow);
		nextBtn.SetActive(isShow);
	}

	void NextLevel()
	{
        GoogleMobileAdsMgr.Instance.BoxView.Hide();

        string name = "LevelFrame_" + curLevel;
		FrameManager.Instance.OpenFrame(name, true, name);
		// curLevel is saved as the current progress, which SelectLevelItem compares against to
		// lock higher levels.
		Singleton<DataManage>.Instance.SetCurLevel(curLevel);

		GoogleMobileAdsMgr.Instance.OnClick();
	}

	public override void Close(bool isOpenLast = false)
	{
		base.Close(isOpenLast);
	}
}

/*
 * One level button in the main menu's list. Levels above the saved current level are tinted and
 * locked. A first click on an unlocked item selects it, and a second click on the selected item
 * opens LevelFrame_N using the item's number text.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectLevelItem : MonoBehaviour, IPointerClickHandler
{
	public Text index;
	public Sprite selectSpr;
	public Color selectCol;//选中数字的颜色

	public Color color;

	MainFrame frame;
	bool isUnlock = true;

	public void Init(int num, MainFrame frame)
	{
		index.text = num + "";
		this.frame = frame;
		gameObject.name = num + "";

		if (num > Singleton<DataManage>.Instance.GetCurLevel())
		{
			GetComponent<Image>().color = color;
			index.color = color;
			isUnlock = false;
		}

	}



	public void OnPointerClick(PointerEventData eventData)
	{
		if (isUnlock)
		{
			if (frame.CurLevelItem == this)
			{
				FrameManager.Instance.OpenFrame("LevelFrame_" + index.text, true, "LevelFrame_" + index.text);
				AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.jiguan);
			}
			else
			{
				frame.CurLevelItem = this;
			}
		}
		else
		{
			AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.anniu5);
		}
	}

	public void SelectItem(bool select)
	{
		Image img = GetComponent<Image>();
		Sprite sp = img.sprite;

		if (select)
		{
			img.sprite = selectSpr;
			// Both branches swap the shown and stored sprites on every call, so select and
			// deselect must alternate for the images to stay right.
			selectSpr = sp;

			index.color = selectCol;
		}
		else
		{
			img.sprite = selectSpr;
			selectSpr = sp;

			index.color = Color.white;
		}
	}
}
